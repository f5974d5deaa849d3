/*
 * Holds a pair of integers, Min and Max, set only through the constructor and read-only
 * afterwards; a default Range has both at zero.
 */
namespace GarteRen.WF.Data
{
    public struct Range
    {
        #region Private Fields

        private int _min;

        private int _max;

        #endregion Private Fields

        #region Public Constructors

        /// <summary>
        /// No ordering is enforced: new Range(5, 2) keeps Min 5 and Max 2.
        /// </summary>
        public Range(int min, int max)
        {
            _min = min;
            _max = max;
        }

        #endregion Public Constructors

        #region Public Properties

        public int Min
        {
            get
            {
                return _min;
            }
        }

        public int Max
        {
            get
            {
                return _max;
            }
        }

        #endregion Public Properties
    }
}
