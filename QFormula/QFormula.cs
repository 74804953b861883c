/*
 * Defines the managed surface over a native formula engine: data keys and numeric IDs, bit-flag
 * and ordinal enums, and wrapper classes that each keep a raw pointer to a native structure.
 * VariableProperty, FormulaData and FormulaCalc allocate their native structures through
 * NativeModule.New, while FormulaDataGroup and FormulaCore only wrap pointers handed to them.
 * QFormulaApi forwards each call to NativeModule. It copies managed strings into temporary ANSI
 * buffers on the unmanaged heap, frees them after the call, and copies returned native strings
 * into managed ones. A data group comes from CreateFormulaDataGroup, is passed into the data
 * methods and is finally given to ReleaseFormulaDataGroup.
 */
using System;


namespace QFormula
{
    /// <summary>
    /// QFormula公共常量
    /// </summary>
    public class QFormulaCommon
    {
        /// <summary>
        /// 数据类型DATE键值
        /// </summary>
        public static string DATAKEY_DATE;           //Ansi(c)+ := 'DATE';
        /// <summary>
        /// 数据类型TIME键值
        /// </summary>
        public static string DATAKEY_TIME;           //Ansi(c)+ := 'TIME';
        /// <summary>
        /// 数据类型OPEN键值
        /// </summary>
        public static string DATAKEY_OPEN;           //Ansi(c)+ := 'OPEN';
        /// <summary>
        /// 数据类型HIGH键值
        /// </summary>
        public static string DATAKEY_HIGH;           //Ansi(c)+ := 'HIGH';
        /// <summary>
        /// 数据类型LOW键值
        /// </summary>
        public static string DATAKEY_LOW;            //Ansi(c)+ := 'LOW';
        /// <summary>
        /// 数据类型CLOSE键值
        /// </summary>
        public static string DATAKEY_CLOSE;          //Ansi(c)+ := 'CLOSE';
        /// <summary>
        /// 数据类型VOL键值
        /// </summary>
        public static string DATAKEY_VOL;            //Ansi(c)+ := 'VOL';
        /// <summary>
        /// 数据类型Amount键值
        /// </summary>
        public static string DATAKEY_AMOUNT;

        /// <summary>
        /// Snapshot数据：总成分股数
        /// </summary>
        public static int StockDataID_Snapshot_TradeMins;             //总成分股数
        /// <summary>
        /// Snapshot数据：昨收价
        /// </summary>
        public static int StockDataID_Snapshot_PreClosePx;            //昨收价
        /// <summary>
        /// Snapshot数据：开盘价
        /// </summary>
        public static int StockDataID_Snapshot_OpenPx;               //开盘价
        /// <summary>
        /// Snapshot数据：最新价
        /// </summary>
        public static int StockDataID_Snapshot_LastPx;                //最新价
        /// <summary>
        /// Snapshot数据：最高价
        /// </summary>
        public static int StockDataID_Snapshot_HighPx;               //最高价
        /// <summary>
        /// Snapshot数据：最低价
        /// </summary>
        public static int StockDataID_Snapshot_LowPx;                 //最低价
        /// <summary>
        /// Snapshot数据：收盘价
        /// </summary>
        public static int StockDataID_Snapshot_ClosePx;              //收盘价
        /// <summary>
        /// Snapshot数据：成交数量
        /// </summary>
        public static int StockDataID_Snapshot_BusinessAmount;        //成交数量
        /// <summary>
        /// Snapshot数据：成交金额
        /// </summary>
        public static int StockDataID_Snapshot_BusinessBalance;       //成交金额
        /// <summary>
        /// Snapshot数据：涨停
        /// </summary>
        public static int StockDataID_Snapshot_UpPx;                  //涨停
        /// <summary>
        /// Snapshot数据：跌停
        /// </summary>
        public static int StockDataID_Snapshot_DownPx;                //跌停
        /// <summary>
        /// Snapshot数据：现量
        /// </summary>
        public static int StockDataID_Snapshot_CurrentAmount;         //现量
        /// <summary>
        /// Snapshot数据：外盘
        /// </summary>
        public static int StockDataID_Snapshot_BuinessAmountIn;       //外盘
        /// <summary>
        /// Snapshot数据：内盘
        /// </summary>
        public static int StockDataID_Snapshot_BuinessAmountOut;      //内盘
        /// <summary>
        /// Snapshot数据：委比
        /// </summary>
        public static int StockDataID_Snapshot_EntrustRate;           //委比
        /// <summary>
        /// Snapshot数据：委差
        /// </summary>
        public static int StockDataID_Snapshot_EntrustDiff;           //委差
        /// <summary>
        /// Snapshot数据：涨跌价=最新价－收盘价
        /// </summary>
        public static int StockDataID_Snapshot_PxChange;              //涨跌价=最新价－收盘价
        /// <summary>
        /// Snapshot数据：涨跌幅
        /// </summary>
        public static int StockDataID_Snapshot_PxChangeRate;          //涨跌幅
        /// <summary>
        /// Snapshot数据：涨跌幅（㎜%）
        /// </summary>
        public static int StockDataID_Snapshot_Amplitude;             //涨跌幅（㎜％）
        /// <summary>
        /// Snapshot数据：量比
        /// </summary>
        public static int StockDataID_Snapshot_VolRatio;              //量比
        /// <summary>
        /// Snapshot数据：换手率
        /// </summary>
        public static int StockDataID_Snapshot_TrunoverRatio;         //换手率
        /// <summary>
        /// Snapshot数据：当前价（与5分钟前比较的涨幅）
        /// </summary>
        public static int StockDataID_Snapshot_Min5Chgpct;            //当前价（与5分钟前比较的涨幅）
        /// <summary>
        /// Snapshot数据：买入价位1
        /// </summary>
        public static int StockDataID_Snapshot_BidPx1;                //买入价位1
        /// <summary>
        /// Snapshot数据：买入价位2
        /// </summary>
        public static int StockDataID_Snapshot_BidPx2;                //买入价位2
        /// <summary>
        /// Snapshot数据：买入价位3
        /// </summary>
        public static int StockDataID_Snapshot_BidPx3;                //买入价位3
        /// <summary>
        /// Snapshot数据：买入价位4
        /// </summary>
        public static int StockDataID_Snapshot_BidPx4;                //买入价位4
        /// <summary>
        /// Snapshot数据：买入价位5
        /// </summary>
        public static int StockDataID_Snapshot_BidPx5;                //买入价位5
        /// <summary>
        /// Snapshot数据：买入类型1
        /// </summary>
        public static int StockDataID_Snapshot_BidAmount1;           //买入类型1
        /// <summary>
        /// Snapshot数据：买入类型2
        /// </summary>
        public static int StockDataID_Snapshot_BidAmount2;           //买入类型2
        /// <summary>
        /// Snapshot数据：买入类型3
        /// </summary>
        public static int StockDataID_Snapshot_BidAmount3;          //买入类型3
        /// <summary>
        /// Snapshot数据：买入类型4
        /// </summary>
        public static int StockDataID_Snapshot_BidAmount4;          //买入类型4
        /// <summary>
        /// Snapshot数据：买入类型5
        /// </summary>
        public static int StockDataID_Snapshot_BidAmount5;          //买入类型5
        /// <summary>
        /// Snapshot数据：卖出价位1
        /// </summary>
        public static int StockDataID_Snapshot_OfferPx1;             //卖出价位1
        /// <summary>
        /// Snapshot数据：卖出价位2
        /// </summary>
        public static int StockDataID_Snapshot_OfferPx2;             //卖出价位2
        /// <summary>
        /// Snapshot数据：卖出价位3
        /// </summary>
        public static int StockDataID_Snapshot_OfferPx3;             //卖出价位3
        /// <summary>
        /// Snapshot数据：卖出价位4
        /// </summary>
        public static int StockDataID_Snapshot_OfferPx4;              //卖出价位4
        /// <summary>
        /// Snapshot数据：卖出价位5
        /// </summary>
        public static int StockDataID_Snapshot_OfferPx5;             //卖出价位5
        /// <summary>
        /// Snapshot数据：卖出类型1
        /// </summary>
        public static int StockDataID_Snapshot_OfferAmount1;        //卖出类型1
        /// <summary>
        /// Snapshot数据：卖出类型2
        /// </summary>
        public static int StockDataID_Snapshot_OfferAmount2;        //卖出类型2
        /// <summary>
        /// Snapshot数据：卖出类型3
        /// </summary>
        public static int StockDataID_Snapshot_OfferAmount3;        //卖出类型3
        /// <summary>
        /// Snapshot数据：卖出类型4
        /// </summary>
        public static int StockDataID_Snapshot_OfferAmount4;        //卖出类型4
        /// <summary>
        /// Snapshot数据：卖出类型5
        /// </summary>
        public static int StockDataID_Snapshot_OfferAmount5;        //卖出类型5
        /// <summary>
        /// Snapshot数据：市盈率
        /// </summary>
        public static int StockDataID_Snapshot_PERate;                //市盈率
        /// <summary>
        /// Snapshot数据：市净率
        /// </summary>
        public static int StockDataID_Snapshot_PBRate;                //市净率
        /// <summary>
        /// 领涨个股
        /// </summary>
        public static int StockDataID_INFORMATION_LeaderHoldingStock;   //领涨个股
        /// <summary>
        /// 市现率
        /// </summary>
        public static int StockDataID_INFORMATION_PCF;                  //市现率
        /// <summary>
        /// 换手率
        /// </summary>
        public static int StockDataID_INFORMATION_TurnoverRate;         //换手率
        /// <summary>
        /// 长期资产负债率
        /// </summary>
        public static int StockDataID_INFORMATION_LTCWCRatio;           //长期资产负债率
        /// <summary>
        /// 净利润增长率
        /// </summary>
        public static int StockDataID_INFORMATION_NetProfitGrowthRate;  //净利润增长率
        /// <summary>
        /// 买方席位调研
        /// </summary>
        public static int StockDataID_INFORMATION_BuyerAgencyResearch;  //买方席位调研
        /// <summary>
        /// 变量赋值符号
        /// </summary>
        public static int VARIABLE_ASSIGNMENT;                          //变量赋值符号
        /// <summary>
        /// 变量冒号符号
        /// </summary>
        public static int VARIABLE_COLON;                               //变量冒号符号
        /// <summary>
        /// 变量名长度最大长度
        /// </summary>
        public static int VARIABLENAME_MAX_LEN;                         //变量名长度最大长度
        /// <summary>
        /// The static constructor runs before any field of the class is first read, so every key
        /// and ID below is set by then. Snapshot IDs cover 1 to 44 and INFORMATION IDs cover 1 to
        /// 6, so the two ranges overlap and an ID only has meaning together with its data source.
        /// These are mutable statics, so a change made anywhere is seen by every reader.
        /// </summary>
        static QFormulaCommon()
        {
            VARIABLENAME_MAX_LEN = 20;
            // The two ways a formula can bind a variable get distinct codes: 2 for ':' and 1 for
            // ':='.
            VARIABLE_COLON = 2;//冒号符号':'
            VARIABLE_ASSIGNMENT = 1;//赋值运算符号'：='

            // INFORMATION IDs are numbered 1 to 6 and reuse values that the Snapshot IDs also use,
            // e.g. 3 is both TurnoverRate here and OpenPx in the snapshot set.
            StockDataID_INFORMATION_BuyerAgencyResearch = 6;//买方席位调研
            StockDataID_INFORMATION_NetProfitGrowthRate = 5;//净利润增长率
            StockDataID_INFORMATION_LTCWCRatio = 4;//长期资产负债率
            StockDataID_INFORMATION_TurnoverRate = 3;//换手率
            StockDataID_INFORMATION_PCF = 2;//市现率
            StockDataID_INFORMATION_LeaderHoldingStock = 1;//领涨个股
            // Snapshot IDs run from 44 down to 1 with no gaps, and each five-level group is
            // consecutive: BidPx1..5 are 23..27, BidAmount1..5 are 28..32, OfferPx1..5 are 33..37
            // and OfferAmount1..5 are 38..42.
            StockDataID_Snapshot_PBRate = 44;//市净率
            StockDataID_Snapshot_PERate = 43;//市盈率
            StockDataID_Snapshot_OfferAmount5 = 42;//卖出类型5
            StockDataID_Snapshot_OfferAmount4 = 41;//卖出类型4
            StockDataID_Snapshot_OfferAmount3 = 40;//卖出类型3
            StockDataID_Snapshot_OfferAmount2 = 39;//卖出类型2
            StockDataID_Snapshot_OfferAmount1 = 38;//卖出类型1
            StockDataID_Snapshot_OfferPx5 = 37;//卖出价位5
            StockDataID_Snapshot_OfferPx4 = 36;//卖出价位4
            StockDataID_Snapshot_OfferPx3 = 35;//卖出价位3
            StockDataID_Snapshot_OfferPx2 = 34;//卖出价位2
            StockDataID_Snapshot_OfferPx1 = 33;//卖出价位1
            StockDataID_Snapshot_BidAmount5 = 32;//买入类型5
            StockDataID_Snapshot_BidAmount4 = 31;//买入类型4
            StockDataID_Snapshot_BidAmount3 = 30;//买入类型3
            StockDataID_Snapshot_BidAmount2 = 29;//买入类型2
            StockDataID_Snapshot_BidAmount1 = 28;//买入类型1
            StockDataID_Snapshot_BidPx5 = 27;//买入价位5
            StockDataID_Snapshot_BidPx4 = 26;//买入价位4
            StockDataID_Snapshot_BidPx3 = 25;//买入价位3
            StockDataID_Snapshot_BidPx2 = 24;//买入价位2
            StockDataID_Snapshot_BidPx1 = 23;//买入价位1
            StockDataID_Snapshot_Min5Chgpct = 22;//当前价（与5分钟前比较的涨幅）
            StockDataID_Snapshot_TrunoverRatio = 21;//换手率
            StockDataID_Snapshot_VolRatio = 20;//量比 
            StockDataID_Snapshot_Amplitude = 19;//【涨跌幅（?℅%）】
            StockDataID_Snapshot_PxChangeRate = 18;//【涨跌幅】
            StockDataID_Snapshot_PxChange = 17;  //【涨跌价=最新价－收盘价】
            StockDataID_Snapshot_EntrustDiff = 16;//【委差】
            StockDataID_Snapshot_EntrustRate = 15;//【委比】
            StockDataID_Snapshot_BuinessAmountOut = 14;//【内盘】
            StockDataID_Snapshot_BuinessAmountIn = 13;//【外盘】
            StockDataID_Snapshot_CurrentAmount = 12;//【现量】
            StockDataID_Snapshot_DownPx = 11;//【跌停】
            StockDataID_Snapshot_UpPx = 10;//【涨停】
            StockDataID_Snapshot_BusinessBalance = 9;//【成交金额】
            StockDataID_Snapshot_BusinessAmount = 8;//【成交数量】
            StockDataID_Snapshot_ClosePx = 7;  //【收盘价】
            StockDataID_Snapshot_LowPx = 6;//【最低价】
            StockDataID_Snapshot_HighPx = 5;//【最高价】
            StockDataID_Snapshot_LastPx = 4;//【最新价】
            StockDataID_Snapshot_OpenPx = 3;//【开盘价】
            StockDataID_Snapshot_PreClosePx = 2;//【昨收价】
            StockDataID_Snapshot_TradeMins = 1;//【总成分股数】
            // Each data key is the plain uppercase name of its field, matching the DataTypeWarpper
            // members one for one.
            DATAKEY_DATE = "DATE";
            DATAKEY_TIME = "TIME";
            DATAKEY_OPEN = "OPEN";
            DATAKEY_HIGH = "HIGH";
            DATAKEY_LOW = "LOW";
            DATAKEY_CLOSE = "CLOSE";
            DATAKEY_VOL = "VOL";
            DATAKEY_AMOUNT = "AMOUNT";
        }
    }

    /// <summary>
    /// Each member is a separate bit, so several data types combine with bitwise OR and are tested
    /// with AND. For example, DATATYPE_OPEN | DATATYPE_CLOSE is 4 + 32 = 36, and 36 &amp;
    /// DATATYPE_CLOSE is non-zero.
    /// </summary>
    public enum DataTypeWarpper
    {
       DATATYPE_DATE = 1,
       DATATYPE_TIME = 2,
       DATATYPE_OPEN = 4,
       DATATYPE_HIGH = 8,
       DATATYPE_LOW = 16,
       DATATYPE_CLOSE = 32,
       DATATYPE_VOL = 64,
       DATATYPE_AMOUNT = 128,
    }

    /// <summary>
    /// Periods are numbered 1 to 9 from shortest to longest. The values are ordinal, so they cannot
    /// be combined like the data-type flags, and they are not durations.
    /// </summary>
    public enum PeriodTypeWarpper
    {
        PEROIDTYPE_1MIN = 1,
        PEROIDTYPE_5MIN = 2,
        PEROIDTYPE_15MIN = 3,
        PEROIDTYPE_30MIN = 4,
        PEROIDTYPE_60MIN = 5,
        PEROIDTYPE_DAY = 6,
        PEROIDTYPE_WEEK = 7,
        PEROIDTYPE_MONTH = 8,
        PEROIDTYPE_YEAR = 9
    }

    /// <summary>
    /// Source kinds are plain ordinals 1 to 3, not bit flags.
    /// </summary>
    public enum SourceDataTypeWarpper
    {
       SOURCEDATATYPE_FINANCE = 1,
       SOURCEDATATYPE_REAL = 2,
       SOURCEDATATYPE_INFORMATION = 3,
    }

    /// <summary>
    /// IHSKnown接口
    /// </summary>
    public interface IHSKnown
    {
        uint AddRef();
        uint Release();
    };

    /// <summary>
    /// 公式数据变量的属性结构。
    /// </summary>
    public class VariableProperty : IDisposable
    {
        /// <summary>
        /// Points at the native variable record holding pData, nSize, nPos and nStyle. Every method
        /// below dereferences it without a null check, so none of them may be called after Dispose
        /// has set it to null.
        /// </summary>
        internal unsafe Native.NativeVariable* NativePointer;

        public unsafe VariableProperty()
        {
            // Allocated through NativeModule.New here and handed back through NativeModule.Release
            // in Dispose.
            this.NativePointer = NativeModule.New<Native.NativeVariable>();
        }

        private void Destroy()
        {
            // Releases only the data buffer; the native record itself stays allocated until
            // Dispose.
            Free();
        }

        /// <summary>
        /// 分配内存
        /// </summary>
        /// <param name="nSize">pData缓冲区中数据元素的个数,内部计算pdData的大小为nSize * sizeof( double ).</param>
        public unsafe void Alloc(int nSize)
        {
            // The buffer is sized natively; per the summary it holds nSize doubles, so nSize 100
            // gives 800 bytes.
            NativeModule.QFormulaVariableProperty_Alloc( this.NativePointer, nSize );
        }
        /// <summary>
        /// 释放内存
        /// </summary>
        public unsafe void Free()
        {
            Native.NativeVariable* QPinfo = this.NativePointer;

            // The buffer address is read as an unsigned number so that zero can stand for no
            // buffer.
            uint temp = (uint)(QPinfo->pData);

            // Only a non-zero buffer is released, and pointer and size are reset afterwards.
            // Calling Free twice, or before Alloc, therefore does nothing on the later call.
            if ( temp != 0 )
            {
                NativeModule.mdelete(temp);
                QPinfo->pData = (System.Double*)0;
                QPinfo->nSize = 0;
            }
        }
        /// <summary>
        /// 设置当前运算结果数据位置.
        /// </summary>
        /// <param name="nPos">数据的索引</param>
        public unsafe void SetPos(int nPos)
        {
            // Written straight into the native record; no check against nSize is made here.
            this.NativePointer->nPos = nPos;
        }
        /// <summary>
        /// 获取当前运算结果数据位置
        /// </summary>
        /// <returns></returns>
        public unsafe System.Int32 GetPos()
        {
            return this.NativePointer->nPos;
        }
        /// <summary>
        /// 判断当前对象是否含当前风格数据【变量的数据风格,不可重复设置】
        /// </summary>
        /// <param name="nStyle">当前风格数据</param>
        /// <returns>是否包含</returns>
        public unsafe bool IsStyle(uint nStyle)
        {
            // True when any bit of the argument is set in the stored style. With stored 0x5,
            // IsStyle(0x4) is true, IsStyle(0x2) is false, and IsStyle(0x6) is true because bit
            // 0x4 overlaps.
            return ( this.NativePointer->nStyle & nStyle ) != 0;
        }
        /// <summary>
        /// 为当前对象添加一个数据风格，而又不影响对象原有的数据风格。
        /// </summary>
        /// <param name="nStyle"></param>
        public unsafe void AddStyle(uint nStyle)
        {
            // OR keeps the existing bits: stored 0x1 followed by AddStyle(0x4) gives 0x5, and
            // adding a bit already set changes nothing.
            this.NativePointer->nStyle |= nStyle;
        }
        /// <summary>
        /// 为当前对象去除一个数据风格，而又不影响对象原有的数据风格。
        /// </summary>
        /// <param name="nStyle">当前风格数据</param>
        public unsafe void RemoveStyle(uint nStyle)
        {
            // AND with the complement clears only the given bits: stored 0x5 with RemoveStyle(0x4)
            // gives 0x1, and removing a bit that is not set changes nothing.
            this.NativePointer->nStyle &= ~nStyle;
        }
        /// <summary>
        /// 设置对象的数据风格，覆盖对象原有的数据风格。
        /// </summary>
        /// <param name="nStyle">当前风格数据</param>
        public unsafe void SetStyle(uint nStyle)
        {
            // Unlike AddStyle, this discards every bit set before: stored 0x5 followed by
            // SetStyle(0x2) gives 0x2.
            this.NativePointer->nStyle = nStyle;
        }

        #region IDisposable 成员

        protected virtual unsafe void Dispose(bool disposing)
        {
            // Work happens only for the disposing call and only once, because the pointer is null
            // after the first call and later calls skip the block. Free runs before Release
            // because it reads the record that Release gives back.
            if (disposing && this.NativePointer != null)
            {
                Free();
                NativeModule.Release(this.NativePointer);
                this.NativePointer = null;
            }
        }

        /// <summary>
        /// 释放非托管资源
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            // Tells the runtime that no finalizer needs to run for this object once it has been
            // disposed.
            GC.SuppressFinalize(this);
        }

        #endregion
    };

    /// <summary>
    /// 计算公式的数据集.
    /// </summary>
    public partial class FormulaData : IHSKnown
    {
        /// <summary>
        /// Native data set allocated by the constructor through NativeModule.New.
        /// </summary>
        internal unsafe Native.NativeData* NativeDataHandle;

        public FormulaData() { unsafe { this.NativeDataHandle = NativeModule.New<Native.NativeData>(); } }

        ///<summary>向数据集中添加/更新数据,可以用接口完成对数据的初始化.</summary>     
        public int ModifyKeyValue(string szKey, double dValue)
        {
            // Forwards -1 as the extra position argument of the three-argument ModifyKeyValue.
            return ModifyKeyValue(szKey, dValue, -1);
        }

        public int MemmoveKey(string szKey, int nLen)
        {
            // Forwards -1 as the extra argument of the three-argument MemmoveKey.
            return MemmoveKey(szKey, nLen, -1);
        }
    }

    /// <summary>
    /// 公式数据索引对象.
    /// </summary>
    public partial class FormulaIndex : IHSKnown
    {
        /// <summary>
        /// The constructor leaves this handle at its default null value.
        /// </summary>
        internal unsafe Native.NativeIndex* NativeIndexHandle;
        public FormulaIndex()
        {
        }

    }

    /// <summary>
    /// 编译对象.
    /// </summary>
    public partial class FormulaCompiler : IHSKnown
    {
        /// <summary>
        /// The constructor leaves this handle at its default null value.
        /// </summary>
        internal unsafe Native.NativeCompiler* NativeCompilerHandle;
        public FormulaCompiler()
        {
        }
    }

    /// <summary>
    /// 计算公式的数据集
    /// </summary>
    public class FormulaDataGroup
    {
        /// <summary>
        /// Pointer received from outside. This class neither allocates nor frees it; release goes
        /// through QFormulaApi.ReleaseFormulaDataGroup.
        /// </summary>
        internal unsafe Native.NativeDataGroup* NativeGroupHandle;

        public unsafe FormulaDataGroup(void* pFormulaDataGroup)
        {
            // The void pointer is cast without any check, so the caller must pass a native data
            // group pointer such as the one CreateFormulaDataGroup obtains.
            this.NativeGroupHandle = (Native.NativeDataGroup*)pFormulaDataGroup;
        }
    }

    /// <summary>
    /// 数据源对象.
    /// </summary>
    public partial class CalcDataSource : IHSKnown
    {
        /// <summary>
        /// The constructor leaves this handle at its default null value.
        /// </summary>
        internal unsafe Native.NativeCalcSource* NativeSourceHandle;
        public CalcDataSource()
        {
        }

    }

    /// <summary>
    /// 当前线程使用公式接口对象.
    /// </summary>
    public partial class FormulaCalc : IHSKnown
    {
        internal unsafe Native.NativeCalc* NativeCalcHandle;

        public FormulaCalc()
        {
            // Allocated through NativeModule.New, as FormulaData's handle is.
            unsafe { this.NativeCalcHandle = NativeModule.New<Native.NativeCalc>(); }
        }

        ///<summary>计算公式.</summary>
        public int CalcFormula(FormulaData pFormulaData)
        {
            // Forwards 0 as the extra argument of the two-argument CalcFormula.
            return CalcFormula(pFormulaData, 0);
        }
    }

    /// <summary>
    /// 选股公式计算引擎类.
    /// </summary>
    public partial class FormulaCore : IHSKnown
    {
        internal unsafe Native.NativeCore* NativeCoreHandle;

        public unsafe FormulaCore(Native.NativeCore* core)
        {
            // Wraps the given pointer without copying it or allocating anything.
            this.NativeCoreHandle = core;
        }
    }

    /// <summary>
    /// 公式计算引擎供API部分，用于公式引擎加载，设置参数,以及公有函数的调用
    /// </summary>
    public partial class QFormulaApi
    {
        /// <summary>
        /// 公式核心对象.
        /// </summary>
        public unsafe FormulaCore GetFormulaCore()
        {
            // Each call builds a new wrapper around the pointer that NativeModule.GetFormulaCore
            // returns, so two calls give two wrapper objects.
            return new FormulaCore(NativeModule.GetFormulaCore());
        }
        /// <summary>
        /// 得到当前异常代号对应的异常信息.
        /// </summary>
        /// <param name="nErrorID">错误码ID</param>
        /// <returns>返回错误码对应的错误信息；该对象使用了缓冲区（大小：MAX_PATH），在调用函数时，如果修改错误码值，或者调用其它函数，该返回对象也会被随之修改为当前线程返回的错误信息.</returns>
        public unsafe System.String GetInterfaceErrorInfo(
            System.Int32 nErrorID)
        {
            sbyte* RetString;

            RetString = NativeModule.GetInterfaceErrorInfo(nErrorID);

            // PtrToStringAnsi copies the text into a new managed string, so later reuse of the
            // native error buffer does not change a string already returned; a null native pointer
            // yields null.
            return System.Runtime.InteropServices.Marshal.PtrToStringAnsi((System.IntPtr)RetString);
        }
        /// <summary>
        /// 初始化公式计算引擎.
        /// </summary>
        /// <param name="szFormulaIndexFile">公式索引文件(Unicode)</param>
        /// <returns>0:成功; -1表示为NULL，网络异常 1，服务器返回合约总数数据错误 2，网络异常 3，服务器返回指定NLP数量及编号错误 4，服务器返回指定NPT数量及编号错误 5，网络异常 6，服务器返回K线数据错误 10，网络异常 11，打开或者创建文件失败 12，磁盘文件已满，写入出错 13，服务器返回请求文件大小错误 14，文件读写错误，文件信息有损 15，缓存当前行情数据出错 20，尚未登录或者用户权限不足 23，本地行情数据库已损坏 24，服务器上没有指定的NPT数据 25，服务器上没有指定的NLP数据 26，本地行情数据库区域名称（Section）起始行有错误 27，解析服务器返回数据包本身有错误 33，公式引擎内部错误 34，请求的数据过长，无法解析 35，行情文件中的数据已过时，请重新向服务器请求更新 36，初始化日线缓冲区失败 37，保留未用 38，服务器和本地没有足够大小的股票列表缓冲区 39，不存在指定的股票 40，函数错误，输入数组超过100 0，公式引擎内部错误 1，索引文件解压失败 2，打开索引文件失败 3，打开解压之后的索引文件失败 5，未转换过的索引文件.</returns>
        public unsafe System.Int32 InitFormula(
            System.String szFormulaIndexFile)
        {
            // The path is copied to an ANSI buffer on the unmanaged heap for the native call and
            // freed right after it, so the native side cannot rely on that pointer once
            // InitFormula returns.
            sbyte* szzFormulaIndexFile = (sbyte*)System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(szFormulaIndexFile);
            System.Int32 nResult = NativeModule.InitFormula(
                szzFormulaIndexFile);
            System.Runtime.InteropServices.Marshal.FreeHGlobal((System.IntPtr)szzFormulaIndexFile);
            return nResult;
        }
        /// <summary>
        /// 获得所有公式的个数.
        /// </summary>
        /// <returns>返回公式的总个数.</returns>
        public System.Int32 GetFormulaCount()
        {
            // Passed straight through; no caching on the managed side, so each call asks the
            // native engine again.
            return NativeModule.GetFormulaCount();
        }
        /// <summary>
        /// 获得第nIndex指定序号处的公式名.
        /// </summary>
        /// <param name="nIndex">获取公式名的序号.</param>
        /// <returns>返回公式名.</returns>
        public unsafe System.String GetFormulaName(
            System.Int32 nIndex)
        {
            sbyte* RetString;

            RetString = NativeModule.GetFormulaName(nIndex);

            // Copied into a managed string at once, so the result stays valid whatever the native
            // side later does with its own buffer.
            return System.Runtime.InteropServices.Marshal.PtrToStringAnsi((System.IntPtr)RetString);
        }
        /// <summary>
        /// 获得指定公式中数值变量的个数.
        /// </summary>
        /// <param name="szFormulaName">测试公式名称.</param>
        /// <returns>0,则表示公式不存在,否则返回数据变量数.</returns>
        public unsafe System.Int32 GetFormulaVariableCount(
            System.String szFormulaName)
        {
            // The formula name follows the same pattern: allocate ANSI, call, free, then return
            // the native count, where 0 means the formula was not found.
            sbyte* szzFormulaName = (sbyte*)System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(szFormulaName);
            System.Int32 nCount = NativeModule.GetFormulaVariableCount(
                szzFormulaName);
            System.Runtime.InteropServices.Marshal.FreeHGlobal((System.IntPtr)szzFormulaName);
            return nCount;
        }
        /// <summary>
        /// 获得指定公式中数值变量的第nIndex处的变量名.
        /// </summary>
        /// <param name="szFormulaName">公式名称.</param>
        /// <param name="nIndex">数值变量的第nIndex处的变量名.</param>
        /// <returns>nIndex值超过变量数则返回NULL,否则返回数据变量名.</returns>
        public unsafe System.String GetFormulaVariableName(
            System.String szFormulaName,
            System.Int32 nIndex)
        {
            sbyte* RetString;
            sbyte* szzFormulaName = (sbyte*)System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(szFormulaName);

            RetString = NativeModule.GetFormulaVariableName(
                szzFormulaName,
                nIndex);
            System.Runtime.InteropServices.Marshal.FreeHGlobal((System.IntPtr)szzFormulaName);

            // Per the summary, an out-of-range nIndex gives a null native pointer, which
            // PtrToStringAnsi turns into a null string rather than throwing.
            return System.Runtime.InteropServices.Marshal.PtrToStringAnsi((System.IntPtr)RetString);
        }

        /// <summary>
        /// 得到公式变量风格.
        /// </summary>
        /// <param name="szFormulaName">公式名称.</param>
        /// <param name="nIndex">变量序号.</param>
        /// <returns>返回变量风格，无此属性则返回0.</returns>
        public unsafe System.UInt32 GetFormulaVariableStyleByIndex(
            System.String szFormulaName,
            System.Int32 nIndex)
        {
            System.UInt32 nStyle;
            sbyte* szzFormulaName = (sbyte*)System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(szFormulaName);
            // Returns the raw style bits that VariableProperty's IsStyle and AddStyle work with;
            // per the summary, 0 means the variable has no style.
            nStyle = NativeModule.GetFormulaVariableStyleByIndex(
                szzFormulaName,
                nIndex);
            System.Runtime.InteropServices.Marshal.FreeHGlobal((System.IntPtr)szzFormulaName);

            return nStyle;
        }

        /// <summary>
        /// 得到公式变量风格.
        /// </summary>
        /// <param name="szFormulaName">公式名称.</param>
        /// <param name="szVariableName">变量名称.</param>
        /// <returns>返回变量风格，无此属性则返回0.</returns>
        public unsafe System.UInt32 GetFormulaVariableStyleByName(
            System.String szFormulaName,
            System.String szVariableName)
        {
            System.UInt32 nStyle;

            sbyte* szzVariableName;
            // Two ANSI buffers are needed here, and both are freed after the call, in the reverse
            // order of their creation.
            szzVariableName = (sbyte*)System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(szVariableName);
            sbyte* szzFormulaName = (sbyte*)System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(szFormulaName);

            nStyle = NativeModule.GetFormulaVariableStyleByName(
                szzFormulaName,
                szzVariableName);
            System.Runtime.InteropServices.Marshal.FreeHGlobal((System.IntPtr)szzFormulaName);
            System.Runtime.InteropServices.Marshal.FreeHGlobal((System.IntPtr)szzVariableName);

            return nStyle;
        }

        /// <summary>
        /// 创建全局公式数据集.
        /// </summary>
        /// <returns>新创建的公式数据集对象.</returns>
        public unsafe FormulaDataGroup CreateFormulaDataGroup()
        {
            // Wraps the new native group; the same object must later be given to
            // ReleaseFormulaDataGroup to free it.
            return new FormulaDataGroup(NativeModule.CreateFormulaDataGroup());
        }
        /// <summary>
        /// 销毁全局公式数据集.
        /// </summary>
        /// <param name="pFormulaDataGroup">公式数据集,创建数据集对象: unsafe QFormulaApi.CreateFormulaDataGroup.</param>
        public unsafe void ReleaseFormulaDataGroup(
            FormulaDataGroup pFormulaDataGroup)
        {
            // Only the native group is released. The wrapper keeps its pointer, which then refers
            // to freed memory, so the object must not be passed to the data methods again.
            NativeModule.ReleaseFormulaDataGroup(
                pFormulaDataGroup.NativeGroupHandle);
        }
        /// <summary>
        /// 向数据集中添加数据,可以用接口完成对全局数据的初始化.
        /// </summary>
        /// <param name="pFormulaDataGroup">公式数据集,创建数据集对象: unsafe QFormulaApi.CreateFormulaDataGroup.</param>
        /// <param name="szKey">数据ID名称.</param>
        /// <param name="dValue">数据值.</param>
        /// <returns>返回当前添加/更新的数据在pData缓冲区中数据位置.</returns>
        public unsafe System.Int32 ModifyFormulaData(
            FormulaDataGroup pFormulaDataGroup,
            System.String szKey,
            System.Double dValue)
        {
            // Forwards nPos -1, which by the documented rule for nPos <= 0 inserts new data
            // instead of replacing an entry.
            return this.ModifyFormulaData(pFormulaDataGroup, szKey, dValue, -1);
        }
        /// <summary>
        /// 向数据集中添加或更新数据,可以用接口完成对全局数据的初始化.
        /// </summary>
        /// <param name="pFormulaDataGroup">公式数据集,创建数据集对象: unsafe QFormulaApi.CreateFormulaDataGroup.</param>
        /// <param name="szKey">数据ID名称.</param>
        /// <param name="dValue">数据值.</param>
        /// <param name="nPos">0&lt;nPos&lt;=当前内部缓冲区数据长度,替换相应位置的数据;&lt;=0插入新的数据;其他情况不进行添加操作.</param>
        /// <returns>返回当前添加/更新的数据在pData缓冲区中数据位置.</returns>
        public unsafe System.Int32 ModifyFormulaData(
            FormulaDataGroup pFormulaDataGroup,
            System.String szKey,
            System.Double dValue,
            System.Int32 nPos)
        {
            System.Int32 index;

            sbyte* szzKey;
            szzKey = (sbyte*)System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(szKey);

            // Per the summary, with 10 values buffered, nPos 3 replaces the third value, 0 or -1
            // inserts a new one, and 11 adds nothing. The return value is the position used in the
            // pData buffer.
            index = NativeModule.ModifyFormulaData(
                pFormulaDataGroup.NativeGroupHandle,
                szzKey,
                dValue,
                nPos);
            System.Runtime.InteropServices.Marshal.FreeHGlobal((System.IntPtr)szzKey);

            return index;
        }
        /// <summary>
        /// 从数据集中删除数据.
        /// </summary>
        /// <param name="pFormulaDataGroup">公式数据集,创建数据集对象: unsafe QFormulaApi.CreateFormulaDataGroup.</param>
        /// <param name="szKey">数据ID名称.</param>
        /// <returns>1成功删除返回,；0表示删除失败,您指定的数据可能不存在.</returns>
        public unsafe System.Int32 RemoveFormulaData(
            FormulaDataGroup pFormulaDataGroup,
            System.String szKey)
        {
            System.Int32 bresult;

            sbyte* szzKey;
            szzKey = (sbyte*)System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(szKey);

            // The key travels as a temporary ANSI copy, freed before the result is returned; per
            // the summary, 0 means nothing was removed.
            bresult = NativeModule.RemoveFormulaData(
                pFormulaDataGroup.NativeGroupHandle,
                szzKey);
            System.Runtime.InteropServices.Marshal.FreeHGlobal((System.IntPtr)szzKey);

            return bresult;
        }

        /// <summary>从数据集中获得公式运算结果计算得到的数据,该方法是公式数据集和公式运算结果互相转换的接口方法</summary>
        public int GetFormulaDataItem(FormulaDataGroup pFormulaDataGroup, string szFormulaName, string szKey, double[] value, int nLen)
        {
            // Forwards false as the final flag of the six-argument GetFormulaDataItem.
            return this.GetFormulaDataItem(pFormulaDataGroup, szFormulaName, szKey, value, nLen, false);
        }

        /// <summary>
        /// 解码公式数据集数据,把每个IT_SERIES数据集数据加工处理到与Slection.Count相同大小(自动扩大),一般情况下该函数在数据更新完后自动调用
        /// </summary>
        public unsafe int NormalizationFormulaDataGroup(FormulaDataGroup pFormulaDataGroup)
        {
            // Delegates directly to the native group handle; calling it on a released group hits
            // freed memory, like the other data methods.
            return NativeModule.NormalizationFormulaDataGroup(pFormulaDataGroup.NativeGroupHandle);
        }
    }

}
