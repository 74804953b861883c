/*
 * Holds one string in a read-write property over a private field; it starts null and is never
 * validated.
 */
namespace Alnonex.Framework.H5Common
{
    /// <summary>
    /// 简拼
    /// </summary>
    public class ChiSpelling
    {
        private string _chiSpelling;

        /// <summary>
        /// 简拼
        /// </summary>
        public string chiSpelling
        {
            get { return _chiSpelling; }
            set { _chiSpelling = value; }
        }
    } 
} 
