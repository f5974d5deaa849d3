/*
 * An integer pair exposed as read-only Min and Max; the constructor stores both values as given,
 * without comparing them.
 */
namespace GarteRen.WF.Controls.Data
{
    internal struct Range
    {
        private int _min;
        private int _max;

        public Range(int min, int max)
        {
            _min = min;
            _max = max;
        }

        public int Min
        {
            get { return _min; }
        }

        public int Max
        {
            get { return _max; }
        }
    }
}
