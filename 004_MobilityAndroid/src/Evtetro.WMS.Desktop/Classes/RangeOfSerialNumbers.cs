/*
 * Splits a starting serial into a text part and a numeric part, then finds the last serial of a
 * run of Quantity items by adding the quantity to that number. Setting StartingSerial, Quantity or
 * RangeIsThePrefix each re-runs ComputeEndSerial, so EndingSerial, NumericPart and AlphaPart
 * follow the latest values. The parsed number is stored one below the start, which makes the end
 * inclusive: start 100 with quantity 3 gives 102.
 */
using System;
using System.Linq;

namespace Evtetro.WMS.Desktop.Classes
{
    public class RangeOfSerialNumbers
    {
        string _serialAlpha = string.Empty;
        /// <summary>
        /// One less than the starting number, so adding _qty lands on the last serial rather than
        /// one past it.
        /// </summary>
        long _serialNumber;
        bool _serialZeroFilled;
        /// <summary>
        /// Width of a zero-filled numeric part, used as the "D" format width so that 8 becomes 008
        /// for width 3.
        /// </summary>
        int _serialZeroLength;
        string _start = string.Empty;
        string _end = string.Empty;
        string _numericPart = string.Empty;
        string _alphaPart = string.Empty;
        long _qty;
        /// <summary>
        /// True when the digits lead the serial, as in 123XY, and false when they trail, as in
        /// ABC0010.
        /// </summary>
        bool _numbersAreThePrefix;

        public bool RangeIsThePrefix
        {
            get { return _numbersAreThePrefix; }
            set
            {
                _numbersAreThePrefix = value;
                ComputeEndSerial();
            }
        }

        public string StartingSerial
        {
            get { return _start; }
            set
            {
                int CharPosition = _start.Length; // Declare and initialize character position at rightmost end of string.
                int NumPosition = 0; // Declare and initialize number position at start of string.
                _start = value;
                string numericPart = string.Empty;
                // A plain number with no leading zero needs no splitting and is taken whole.
                if (!_start.StartsWith("0") && _start.IsNumber())
                {
                    _serialNumber = _start.ToInt64() - 1;
                }
                else
                {
                    // Finds where the leading digits stop; for 123XY the first non-digit is at
                    // index 3, which becomes the length of the numeric prefix.
                    for (int i = 0; i < _start.Length; i++)
                    {// leading numbers
                        if (!_start.Substring(i, 1).IsNumber())
                        {
                            CharPosition = i;
                            break;
                        }
                    }
                    // Finds the last non-digit; for ABC0010 that is index 2, so the trailing
                    // digits start at index 3.
                    for (int i = _start.Length - 1; i >= 0; i--)
                    {// trailing numbers
                        if (!_start.Substring(i, 1).IsNumber())
                        {
                            NumPosition = i;
                            break;
                        }
                    }
                    if (_start.Substring(_start.Length - 1, 1).IsNumber()) // ends with number
                    {
                        // An all-digit value reaches here only with a leading zero, such as 007,
                        // and is kept whole so that its zeros set the width.
                        if (_start.StartsWith("0") && _start.IsNumber())
                        {
                            numericPart = _start;
                            _serialAlpha = string.Empty;
                        }
                        else
                        {
                            numericPart = _start.Substring(NumPosition + 1);
                            _serialAlpha = _start.Substring(0, NumPosition + 1);
                        }
                        _serialNumber = numericPart.ToInt64() - 1;
                        _numbersAreThePrefix = false;
                    }
                    else if (_start.Substring(0, 1).IsNumber())
                    {
                        numericPart = _start.Substring(0, CharPosition);
                        _serialNumber = numericPart.ToInt64() - 1;
                        _serialAlpha = _start.Substring(CharPosition);
                        _numbersAreThePrefix = true;
                    }
                    // Padding is read from the numeric text itself: 007 gives width 3, so with
                    // quantity 2 the number 6 + 2 is formatted as 008.
                    _serialZeroFilled = numericPart.Any() ? numericPart.StartsWith("0") : false;
                    if (_serialZeroFilled)
                    {
                        _serialZeroLength = numericPart.Length;
                    }
                }
                ComputeEndSerial();
            }

        }

        public string NumericPart
        {
            get { return _numericPart; }
        }

        public string AlphaPart
        {
            get { return _alphaPart; }
        }

        public long Quantity
        {
            get { return _qty; }
            set
            {
                _qty = value;
                ComputeEndSerial();
            }
        }

        public void SetQuantity(string svalue)
        {
            long tryLong;
            // Text that does not parse becomes 0, and ComputeEndSerial then leaves the previous
            // end in place.
            long.TryParse(svalue, out tryLong);
            this.Quantity = tryLong;
        }

        public string EndingSerial
        {
            get { return _end; }
        }

        void ComputeEndSerial()
        {
            if (string.IsNullOrEmpty(_start))
            {
                _end = string.Empty;
                return;
            }
            // A zero or negative quantity leaves _end and both parts as they were, while an empty
            // start clears _end.
            if (_qty <= 0)
            {
                return;
            }
            else
            {
                string numbers = (_serialNumber + _qty).ToString("D" + _serialZeroLength.ToString());
                string start = _numbersAreThePrefix ? _serialAlpha : numbers;
                string end = _numbersAreThePrefix ? numbers : _serialAlpha;
                _end = string.Format("{0}{1}", start, end);
                _alphaPart = _serialAlpha;
                _numericPart = numbers;
            }
        }
    }
}
