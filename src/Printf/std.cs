/*
 * Formats C-style printf strings with .NET composite formatting. sprintf copies literal text and,
 * for each % conversion, collects the flag, width and precision characters that isspecch accepts,
 * classifies the letter with isfmtch, and has parseFmt and fmtchar build one
 * "{0,width:letterprecision}" item that formats one argument. Arguments are used left to right,
 * one per recognized conversion. printf and puts write to the console, while dprintf and dputs
 * send text to the debugger through OutputDebugString.
 */
using System;
using System.Text;
using System.Runtime.InteropServices;

namespace Printf {
    public sealed class std {
        /// <summary>
        /// Win32 call that passes a string to an attached debugger, so dprintf and dputs output
        /// does not go to the console.
        /// </summary>
        [DllImport("kernel32.dll")]
        static extern void OutputDebugString(string s);

        /// <summary>
        /// How sprintf converts an argument before formatting it; T_UNKNOWN marks a letter that is
        /// not a conversion.
        /// </summary>
        enum ArgType {
            T_UNKNOWN,
            T_INT,
            T_UINT,
            T_CHAR,
            T_STR,
            T_DOUBLE,
        }
        /// <summary>
        /// Parses a run of digits and returns defval when the text does not parse or does not fit
        /// in an int, so an overlong width falls back to the caller's default.
        /// </summary>
        static int convint(string s, int defval) {
            try {
                return Convert.ToInt32(s);
            } catch(FormatException) {
            } catch(OverflowException) {
            }
            return defval;
        }
        /// <summary>
        /// Builds the part after "{0" from flags, width and precision. Examples: "05" with 'd'
        /// gives ",5:d5", so 42 prints as "00042". "-8" with 's' gives ",-8:s", and ".2" with 'f'
        /// gives ":f2". '+', ' ' and '#' are accepted and ignored. With zero fill and a width
        /// but no precision, the width becomes the precision.
        /// </summary>
        static string parseFmt(string fmt, char fmt_ch) {
            bool zfill = false;
            bool left = false;
            int l = -1;
            int r = -1;
            string tmp;

            // Flags come first. Every '0' here, however many, only sets zero fill, so the width
            // digits start after the last flag.
            int i = 0;
            while(i < fmt.Length) {
                if(fmt[i] == '0') {
                    zfill = true;
                    ++i;
                } else if(fmt[i] == '+') {
                    ++i;
                } else if(fmt[i] == '-') {
                    left = true;
                    ++i;
                } else if(fmt[i] == ' ') {
                    ++i;
                } else if(fmt[i] == '#') {
                    ++i;
                } else {
                    break;
                }
            }
            tmp = "";
            for(; i < fmt.Length; ++i) {
                if(!('0' <= fmt[i] && fmt[i] <= '9')) break;
                tmp += fmt[i];
            }
            // An overlong width makes convint return -1, which is then clamped to 0.
            if(tmp.Length > 0) {
                l = convint(tmp, l);
                if(l < 0) l = 0;
            }
            tmp = "";
            // A '.' with no digits after it leaves r at -1, so no precision is written.
            if(i < fmt.Length && fmt[i] == '.') {
                ++i;
                for(; i < fmt.Length; ++i) {
                    if('0' <= fmt[i] && fmt[i] <= '9') {
                        tmp += fmt[i];
                        continue;
                    }
                    break;
                }
                if(tmp.Length > 0) {
                    r = convint(tmp, r);
                    if(r < 0) r = 0;
                }
            }
            StringBuilder a = new StringBuilder();
            if(l >= 0) {
                if(left) {
                    a.Append(string.Format(",-{0}", l));
                } else {
                    a.Append(string.Format(",{0}", l));
                }
            }
            a.Append(":" + fmt_ch);
            if(r >= 0 || (zfill == true && l >= 0)) {
                if(zfill == true && l >= 0 && r < 0) {
                    a.Append(string.Format("{0}", l));
                } else {
                    a.Append(string.Format("{0}", r));
                }
            }
            return a.ToString();
        }
        /// <summary>
        /// Characters allowed between '%' and the conversion letter. They are collected in any
        /// order, but parseFmt reads them only as far as they form flags, width and precision, so
        /// with "1.2.3" everything after the second '.' is dropped.
        /// </summary>
        static bool isspecch(char ch) {
            if(' ' == ch) return true;
            if('+' == ch) return true;
            if('-' == ch) return true;
            if('#' == ch) return true;
            if('0' <= ch && ch <= '9') return true;
            if('.' == ch) return true;
            return false;
        }
        static ArgType isfmtch(char ch) {
            if('d' == ch) return ArgType.T_INT;
            if('i' == ch) return ArgType.T_INT;
            if('u' == ch) return ArgType.T_UINT;
            if('x' == ch) return ArgType.T_UINT;
            if('X' == ch) return ArgType.T_UINT;
            if('c' == ch) return ArgType.T_CHAR;
            if('s' == ch) return ArgType.T_STR;
            if('e' == ch) return ArgType.T_DOUBLE;
            if('E' == ch) return ArgType.T_DOUBLE;
            if('f' == ch) return ArgType.T_DOUBLE;
            if('g' == ch) return ArgType.T_DOUBLE;
            if('G' == ch) return ArgType.T_DOUBLE;
            return ArgType.T_UNKNOWN;
        }
        /// <summary>
        /// Maps an accepted conversion letter to the letter written after ':' in the .NET format
        /// item: i and u become d, and c becomes s.
        /// </summary>
        static char fmtchar(char ch) {
            if('d' == ch) return 'd';
            if('i' == ch) return 'd';
            if('u' == ch) return 'd';
            if('x' == ch) return 'x';
            if('X' == ch) return 'X';
            if('c' == ch) return 's';
            if('s' == ch) return 's';
            if('e' == ch) return 'e';
            if('E' == ch) return 'E';
            if('f' == ch) return 'f';
            if('g' == ch) return 'g';
            if('G' == ch) return 'G';
            return 'd';
        }
        /// <summary>
        /// Example: sprintf("%d個のファイル", 12) gives "12個のファイル". "%5.2f" with 3.14159 builds
        /// "{0,5:f2}" and gives " 3.14". i counts the arguments used and j walks the format.
        /// </summary>
        public static string sprintf(string fmt, params object[] args) {
            StringBuilder buf = new StringBuilder();
            int i = 0;
            int j = 0;
            while(j < fmt.Length) {
                if(fmt[j] != '%') {
                    buf.Append(fmt[j]);
                    ++j;
                    continue;
                }
                // '%%' emits one '%' and uses no argument.
                if(j < fmt.Length - 1 && fmt[j + 1] == '%') {
                    buf.Append('%');
                    j += 2;
                    continue;
                }
                string tmpfmt = "";
                ++j;
                for(; j < fmt.Length && isspecch(fmt[j]); ++j) {
                    tmpfmt += fmt[j];
                }
                // A format that ends inside a conversion drops the trailing '%' and its spec
                // characters.
                if(j >= fmt.Length) {
                    break;
                }
                ArgType arg = isfmtch(fmt[j]);
                // An unrecognized letter is copied without the '%' and spec before it and uses no
                // argument, so "%q" prints "q".
                if(arg == ArgType.T_UNKNOWN) {
                    buf.Append(fmt[j]);
                    ++j;
                    continue;
                }
                tmpfmt = "{0" + parseFmt(tmpfmt, fmtchar(fmt[j])) + "}";
                ++j;
                // With too few arguments a conversion prints nothing, and each later conversion
                // does the same.
                if(i >= args.Length) {
                    continue;
                }
                // If Convert cannot turn the value into the needed type, the conversion is dropped
                // but the next argument is still used. Other exceptions from Convert, such as
                // InvalidCastException, reach the caller.
                try {
                    object o = null;
                    switch(arg) {
                        case ArgType.T_INT:
                            o = Convert.ToInt64(args[i]);
                            break;
                        case ArgType.T_UINT:
                            try {
                                o = Convert.ToUInt64(args[i]);
                            } catch(OverflowException) {
                                // A negative value prints as C's unsigned int does, in 32 bits.
                                o = (uint)Convert.ToInt64(args[i]);
                            }
                            break;
                        case ArgType.T_CHAR:
                            o = Convert.ToChar(args[i]);
                            break;
                        case ArgType.T_STR:
                            // string.Format turns a null argument into an empty string.
                            o = string.Format("{0}", args[i]);
                            break;
                        case ArgType.T_DOUBLE:
                            o = Convert.ToDouble(args[i]);
                            break;
                    }
                    buf.Append(string.Format(tmpfmt, o));
                } catch(FormatException) {
                } catch(OverflowException) {
                }
                ++i;
            }
            return buf.ToString();
        }
        /// <summary>
        /// Writes to standard output without a trailing newline; puts adds one.
        /// </summary>
        public static void printf(string fmt, params object[] args) {
            Console.Write(sprintf(fmt, args));
        }
        public static void puts(string s) {
            Console.WriteLine(s);
        }
        // デバッグコンソールへの出力用関数
        public static void dprintf(string fmt, params object[] args) {
            OutputDebugString(sprintf(fmt, args));
        }
        // デバッグコンソールへの出力用関数
        public static void dputs(string s) {
            OutputDebugString(s);
        }
    }
}
