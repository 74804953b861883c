using System;
using System.Collections.Generic;
using Alnonex.Framework.H5Common.Events;


namespace Alnonex.Framework.H5Common
{
    /// <summary>
    /// KLine data
    /// </summary>
    public class KLine
    {
        private string _stockCode;
        private int _marketNo;
        private int _sharesPerHand;
        private Peroid _peroid;
        private Kmode _kmode;
        private int _allDataFlag;
        private List<Kentity> _kList;
        public string stockCode
        {
            get
            {
                return _stockCode;
            }

            set
            {
                _stockCode = value;
            }
        }
        public int marketNo
        {
            get
            {
                return _marketNo;
            }

            set
            {
                _marketNo = value;
            }
        }
        public int sharesPerHand
        {
            get
            {
                return _sharesPerHand;
            }

            set
            {
                _sharesPerHand = value;
            }
        }
        public Peroid peroid
        {
            get
            {
                return _peroid;
            }

            set
            {
                _peroid = value;
            }
        }
        public Kmode kmode
        {
            get
            {
                return _kmode;
            }

            set
            {
                _kmode = value;
            }
        }
        public int allDataFlag
        {
            get
            {
                return _allDataFlag;
            }

            set
            {
                _allDataFlag = value;
            }
        }
        public List<Kentity> kList
        {
            get
            {
                return _kList;
            }

            set
            {
                _kList = value;
            }
        }
        public KLine()
        {
            ModuleBootstrap.Initializer.Run();
        }
    }



    public class Kentity
    {
        private int _date;
        private int _minTime;
        private decimal _openPx;
        private decimal _highPx;
        private decimal _lowPx;
        private decimal _closePx;
        private decimal _settlement;
        private long _amout;
        private long _businessAmount;
        private long _businessBalance;
        private decimal _priceChangeRate;
        private decimal _priceChange;
        public int date
        {
            get
            {
                return _date;
            }

            set
            {
                _date = value;
            }
        }
        public int minTime
        {
            get
            {
                return _minTime;
            }

            set
            {
                _minTime = value;
            }
        }
        public decimal openPx
        {
            get
            {
                return _openPx;
            }

            set
            {
                _openPx = value;
            }
        }
        public decimal highPx
        {
            get
            {
                return _highPx;
            }

            set
            {
                _highPx = value;
            }
        }
        public decimal lowPx
        {
            get
            {
                return _lowPx;
            }

            set
            {
                _lowPx = value;
            }
        }
        public decimal closePx
        {
            get
            {
                return _closePx;
            }

            set
            {
                _closePx = value;
            }
        }
        public decimal settlement
        {
            get
            {
                return _settlement;
            }

            set
            {
                _settlement = value;
            }
        }
        public long amout
        {
            get
            {
                return _amout;
            }

            set
            {
                _amout = value;
            }
        }
        public long businessAmount
        {
            get
            {
                return _businessAmount;
            }

            set
            {
                _businessAmount = value;
            }
        }
        public long businessBalance
        {
            get
            {
                return _businessBalance;
            }

            set
            {
                _businessBalance = value;
            }
        }
        public decimal priceChangeRate
        {
            get
            {
                return _priceChangeRate;
            }

            set
            {
                _priceChangeRate = value;
            }
        }
        public decimal priceChange
        {
            get
            {
                return _priceChange;
            }

            set
            {
                _priceChange = value;
            }
        }
        public Kentity()
        {
            ModuleBootstrap.Initializer.Run();
        }
    }
    /// <summary>
    /// Transaction structure
    /// </summary>
    [Serializable]
    public class Transaction
    {
        private long _businessTime;
        private decimal _hqPx;
        private decimal _businessAmount;
        private long _businessCount;
        private int _businessDirection;
        private int _transKind;
        /// <summary>
        /// business time
        /// </summary>
        public long businessTime
        {
            get
            {
                return _businessTime;
            }

            set
            {
                _businessTime = value;
            }
        }
        /// <summary>
        /// price
        /// </summary>
        public decimal hqPx
        {
            get
            {
                return _hqPx;
            }

            set
            {
                _hqPx = value;
            }
        }
        /// <summary>
        /// business amount
        /// </summary>
        public decimal businessAmount
        {
            get
            {
                return _businessAmount;
            }

            set
            {
                _businessAmount = value;
            }
        }
        /// <summary>
        /// business count
        /// </summary>
        public long businessCount
        {
            get
            {
                return _businessCount;
            }

            set
            {
                _businessCount = value;
            }
        }
        /// <summary>
        /// business direction
        /// </summary>
        public int businessDirection
        {
            get
            {
                return _businessDirection;
            }

            set
            {
                _businessDirection = value;
            }
        }
        public int transKind
        {
            get
            {
                return _transKind;
            }

            set
            {
                _transKind = value;
            }
        }
        public Transaction()
        {
            ModuleBootstrap.Initializer.Run();
        }
    }

    /// <summary>
    /// Trend data
    /// </summary>
    [Serializable]
    public class Trend
    {
        private int _marketDate;
        private int _minTime;
        private decimal _hqPx;
        private decimal _avgPx;
        private decimal _wavgPx;
        private decimal _businessAmount;
        private decimal _businessBalance;
        private DateTime _curDateTime;
        private string _prodName;
        /// <summary>
        /// market date
        /// </summary>
        public int marketDate
        {
            get
            {
                return _marketDate;
            }

            set
            {
                _marketDate = value;
            }
        }
        /// <summary>
        /// stock time
        /// </summary>
        public int minTime
        {
            get
            {
                return _minTime;
            }

            set
            {
                _minTime = value;
            }
        }
        /// <summary>
        /// price
        /// </summary>
        public decimal hqPx
        {
            get
            {
                return _hqPx;
            }

            set
            {
                _hqPx = value;
            }
        }
        /// <summary>
        /// average price 
        /// </summary>
        public decimal avgPx
        {
            get
            {
                return _avgPx;
            }

            set
            {
                _avgPx = value;
            }
        }
        /// <summary>
        /// average weighted price
        /// </summary>
        public decimal wavgPx
        {
            get
            {
                return _wavgPx;
            }

            set
            {
                _wavgPx = value;
            }
        }
        /// <summary>
        /// business amount
        /// </summary>
        public decimal businessAmount
        {
            get
            {
                return _businessAmount;
            }

            set
            {
                _businessAmount = value;
            }
        }
        /// <summary>
        /// business balance
        /// </summary>
        public decimal businessBalance
        {
            get
            {
                return _businessBalance;
            }

            set
            {
                _businessBalance = value;
            }
        }
        /// <summary>
        /// current time
        /// </summary>
        public DateTime curDateTime
        {
            get
            {
                return _curDateTime;
            }

            set
            {
                _curDateTime = value;
            }
        }
        /// <summary>
        /// stock name
        /// </summary>
        public string prodName
        {
            get
            {
                return _prodName;
            }

            set
            {
                _prodName = value;
            }
        }
        public Trend()
        {
            ModuleBootstrap.Initializer.Run();
        }
    }
    public class TradeSection
    {
        private int _openTime;
        private int _closeTime;
        private int _openMin;
        private int _closeMin;
        public int OpenTime
        {
            get
            {
                return _openTime;
            }

            set
            {
                _openTime = value;
            }
        }
        public int CloseTime
        {
            get
            {
                return _closeTime;
            }

            set
            {
                _closeTime = value;
            }
        }
        public int OpenMin
        {
            get
            {
                return _openMin;
            }

            set
            {
                _openMin = value;
            }
        }
        public int CloseMin
        {
            get
            {
                return _closeMin;
            }

            set
            {
                _closeMin = value;
            }
        }
        public TradeSection()
        {
            ModuleBootstrap.Initializer.Run();
        }
    }
}
