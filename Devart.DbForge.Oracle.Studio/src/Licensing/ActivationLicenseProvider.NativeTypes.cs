using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Runtime.InteropServices;

namespace Licensing
{
    internal partial class ActivationLicenseProvider : LicenseProvider
    {
        internal partial class FibonacciMath
        {
            private sealed partial class FibonacciState
            {
                public static FibonacciMath ComputeFibonacci(FibonacciMath value, FibonacciMath modulus)
                {
                    if (modulus.e3GXdksxGO == 1u)
                    {
                        return (FibonacciMath)uAYpXgki9O(value, modulus.cHeXeoR0fW[0]);
                    }
                    FibonacciMath[] coefficients = new FibonacciMath[2];
                    coefficients[0] = (FibonacciMath)0;
                    coefficients[1] = (FibonacciMath)1;
                    FibonacciMath[] quotients = new FibonacciMath[2];
                    FibonacciMath[] remainders = new FibonacciMath[2];
                    remainders[0] = (FibonacciMath)0;
                    remainders[1] = (FibonacciMath)0;
                    int step = 0;
                    FibonacciMath dividend = modulus;
                    FibonacciMath divisor = value;
                    ModularMultiplier multiplier = new ModularMultiplier(modulus);
                    while (divisor != 0u)
                    {
                        if (step > 1)
                        {
                            FibonacciMath next = multiplier.KXqXtHfomm(coefficients[0], coefficients[1] * quotients[0]);
                            coefficients[0] = coefficients[1];
                            coefficients[1] = next;
                        }
                        FibonacciMath[] division = KTCXIlkfYq(dividend, divisor);
                        quotients[0] = quotients[1];
                        quotients[1] = division[0];
                        remainders[0] = remainders[1];
                        remainders[1] = division[1];
                        dividend = divisor;
                        divisor = division[1];
                        step++;
                    }
                    if (remainders[0] != 1u)
                    {
                        throw new ArithmeticException(Support.StringTable.atr(9642));
                    }
                    return multiplier.KXqXtHfomm(coefficients[0], coefficients[1] * quotients[0]);
                }
            }
        }

        internal struct NativeRange
        {
            public IntPtr handle;
            public FixedText16 first;
            public FixedText16 last;
            public int length;
        }

        [GeneratedCode("wsdl", "2.0.50727.42")]
        internal delegate void ActivateCompletedEventHandler(object sender, ActivateCompletedEventArgs e);

        internal struct NativeFindData
        {
            public IntPtr findHandle;

            public int reserved;

            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 260)]
            public string fileName;

            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 132)]
            public string alternateFileName;

            public uint fileAttributes;

            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 8)]
            public byte[] padding;

            public int creationFlags;

            public uint sizeHigh;

            public uint sizeLow;

            public IntPtr timestamp;

            public NativeRange creationRange;

            public NativeRange accessRange;

            public NativeRange writeRange;

            public bool isValid;

            public NativeRange extraRange;

            public NativeRange spareRange;

            public int majorVersion;

            public int minorVersion;
        }

        internal struct FixedText16
        {
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 16)]
            public string text;
        }
    }
}
