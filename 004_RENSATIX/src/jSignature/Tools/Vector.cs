/*
 * Provides a 2D float vector with a cached length, plus helpers that reverse it, rescale it to a
 * given length without changing its direction, and measure the angle to another vector as a
 * fraction of a half turn.
 */
using System;
using System.Linq;

namespace jSignature.Tools
{
    class Vector
    {
        public float x;
        public float y;

        /// <summary>
        /// Filled on the first read of Length and not recomputed after that.
        /// </summary>
        private float? _length;

        public Vector(int x, int y)
        {
            this.x = x;
            this.y = y;
        }

        public Vector(float x, float y)
        {
            this.x = x;
            this.y = y;
        }

        public Vector Reversed
        {
            get { return new Vector(x * -1f, y * -1f); }
        }

        public float Length
        {
            get
            {
                if (!_length.HasValue)
                {
                    _length = (float)Math.Sqrt(Math.Pow(x, 2) + Math.Pow(y, 2));
                }
                return (float)_length;
            }
        }

        private int polarity(float value)
        {
            // Gives 1 for positive and -1 for negative input; it is only called with non-zero
            // values.
            return (int)Math.Round(value / Math.Abs(value));
        }

        public Vector GetResizedTo(float length)
        {
            if (x == 0 && y == 0)
            {
                return new Vector(0, 0);
            }
            else if (x == 0)
            {
                return new Vector(0, length * polarity(y));
            }
            else if (y == 0)
            {
                return new Vector(length * polarity(x), 0);
            }
            else
            {
                // Keeps the slope ratio k = |y/x|, solves for the new x, then restores the signs.
                // For example, (3,4) resized to 10 gives k = 4/3, x = sqrt(100/(1+16/9)) = 6 and y
                // = 8.
                float k = Math.Abs(y / x);
                double new_x_positive_sqrt = Math.Sqrt(Math.Pow(length, 2) / (1 + Math.Pow(k, 2)));
                double new_y_positive = k * new_x_positive_sqrt;
                return new Vector((float)(new_x_positive_sqrt * polarity(x)), (float)(new_y_positive * polarity(y)));
            }
        }

        public float AngleTo(Vector vectorB)
        {
            var denominator = Length * vectorB.Length;

            // A zero-length vector has no direction, so it returns 0 instead of dividing by zero.
            if (denominator == 0)
            {
                return 0;
            }
            else
            {
                // The cosine is clamped to [-1,1] to keep Acos defined under float rounding. The
                // result is divided by π, so perpendicular vectors give 0.5 and opposite ones give
                // 1.
                return (float)(Math.Acos(Math.Min(Math.Max((x * vectorB.x + y * vectorB.y) / denominator, -1d), 1d)) / Math.PI);
            }

        }

    }
}
