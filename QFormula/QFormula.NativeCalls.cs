using System;


namespace QFormula
{
    // QFormula.cs 中各 partial 类的另一半：IHSKnown 引用计数与调用原生引擎的成员

    public partial class FormulaData
    {
        public unsafe uint AddRef() { return NativeModule.AddRef(this.NativeDataHandle); }
        public unsafe uint Release() { return NativeModule.Release(this.NativeDataHandle); }

        ///<summary>向数据集中添加/更新数据.</summary>
        ///<param name="nPos">0&lt;nPos&lt;=当前数据长度,替换相应位置的数据;&lt;=0插入新的数据;其他情况不进行添加操作.</param>
        ///<returns>返回当前添加/更新的数据位置.</returns>
        public unsafe int ModifyKeyValue(string szKey, double dValue, int nPos)
        {
            sbyte* szzKey = (sbyte*)System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(szKey);
            int index = NativeModule.ModifyKeyValue(this.NativeDataHandle,
                szzKey, dValue, nPos);
            System.Runtime.InteropServices.Marshal.FreeHGlobal((IntPtr)szzKey);
            return index;
        }

        ///<summary>从nPos处(&lt;=0为头部)移去szKey的nLen个数据,后面的数据前移.</summary>
        ///<returns>返回剩余的数据长度.</returns>
        public unsafe int MemmoveKey(string szKey, int nLen, int nPos)
        {
            sbyte* szzKey = (sbyte*)System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(szKey);
            int nRest = NativeModule.MemmoveKey(this.NativeDataHandle,
                szzKey, nLen, nPos);
            System.Runtime.InteropServices.Marshal.FreeHGlobal((IntPtr)szzKey);
            return nRest;
        }
    }

    public partial class FormulaIndex
    {
        public unsafe uint AddRef() { return NativeModule.AddRef(this.NativeIndexHandle); }
        public unsafe uint Release() { return NativeModule.Release(this.NativeIndexHandle); }
    }

    public partial class FormulaCompiler
    {
        public unsafe uint AddRef() { return NativeModule.AddRef(this.NativeCompilerHandle); }
        public unsafe uint Release() { return NativeModule.Release(this.NativeCompilerHandle); }
    }

    public partial class CalcDataSource
    {
        public unsafe uint AddRef() { return NativeModule.AddRef(this.NativeSourceHandle); }
        public unsafe uint Release() { return NativeModule.Release(this.NativeSourceHandle); }
    }

    public partial class FormulaCalc
    {
        public unsafe uint AddRef() { return NativeModule.AddRef(this.NativeCalcHandle); }
        public unsafe uint Release() { return NativeModule.Release(this.NativeCalcHandle); }

        ///<summary>计算公式.</summary>
        ///<param name="pFormulaData">公式数据集,各变量的结果按变量名存回其中.</param>
        ///<param name="nIndex">公式序号(同QFormulaApi.GetFormulaName).</param>
        ///<returns>返回结果数据长度;0表示公式不存在;-1表示对象为NULL.</returns>
        public unsafe int CalcFormula(FormulaData pFormulaData, int nIndex)
        {
            return NativeModule.CalcFormula(this.NativeCalcHandle, pFormulaData.NativeDataHandle, nIndex);
        }
    }

    public partial class FormulaCore
    {
        public unsafe uint AddRef() { return NativeModule.AddRef(this.NativeCoreHandle); }
        public unsafe uint Release() { return NativeModule.Release(this.NativeCoreHandle); }
    }

    public partial class QFormulaApi
    {
        /// <summary>
        /// 从数据集中获得公式运算结果计算得到的数据.
        /// </summary>
        /// <param name="pFormulaDataGroup">公式数据集,创建数据集对象: unsafe QFormulaApi.CreateFormulaDataGroup.</param>
        /// <param name="szFormulaName">公式名称.</param>
        /// <param name="szKey">公式变量名称.</param>
        /// <param name="value">接收结果的缓冲区.</param>
        /// <param name="nLen">最多取的数据个数.</param>
        /// <param name="bNormalization">计算前是否先规整数据集(NormalizationFormulaDataGroup).</param>
        /// <returns>返回取到的数据个数;0表示公式或变量不存在;-1表示数据集为NULL.</returns>
        public unsafe int GetFormulaDataItem(FormulaDataGroup pFormulaDataGroup, string szFormulaName, string szKey, double[] value, int nLen, bool bNormalization)
        {
            sbyte* szzFormulaName = (sbyte*)System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(szFormulaName);
            sbyte* szzKey = (sbyte*)System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(szKey);
            int n;
            fixed (double* pValue = value)
            {
                n = NativeModule.GetFormulaDataItem(
                    pFormulaDataGroup.NativeGroupHandle,
                    szzFormulaName,
                    szzKey,
                    pValue,
                    Math.Min(nLen, value.Length),
                    bNormalization);
            }
            System.Runtime.InteropServices.Marshal.FreeHGlobal((IntPtr)szzFormulaName);
            System.Runtime.InteropServices.Marshal.FreeHGlobal((IntPtr)szzKey);
            return n;
        }
    }
}
