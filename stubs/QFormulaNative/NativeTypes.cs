// 替身：原生公式引擎（C++）的类型。QFormula 只经指针持有它们；不透明对象的状态在 NativeModule 的托管表里，以这些指针为键。
namespace Native
{
    /// <summary>公式数据变量的属性结构（pData 为 nSize 个 double）</summary>
    public unsafe struct NativeVariable
    {
        public double* pData;
        public int nSize;
        public int nPos;
        public uint nStyle;
    }

    public struct NativeData { }
    public struct NativeIndex { }
    public struct NativeCompiler { }
    public struct NativeDataGroup { }
    public struct NativeCalcSource { }
    public struct NativeCalc { }
    public struct NativeCore { }
}
