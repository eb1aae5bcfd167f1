/*
 * Provides static helpers for hex encoding and decoding, zero- and space-padding, random
 * timestamp-based identifiers, amount formatting and parsing of query-style strings. The helpers
 * are independent of each other with one exception: the hex-string XOR routine decodes both inputs
 * with hexStringToBytes, which turns each character pair into a byte through uniteBytes, and it
 * re-encodes the result with bytesToHexString. Every method is static and keeps no state between
 * calls.
 */
using System;

using System.Runtime.CompilerServices;
using IKVM.Attributes;
namespace welrovex.tools.util
{
    public class StringUtil
    {
        [LineNumberTable(new byte[] { 159, 183, 110, 103, 100, 53, 175 })]
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static byte[] hexStringToBytes(string src)
        {
            // The output holds one byte per two characters. With an odd length, the last character
            // is left out of both the array size and the loop.
            var decoded = new byte[global::java.lang.String.instancehelper_length(src) / 2];
            var bytes = global::java.lang.String.instancehelper_getBytes(src);
            for (var i = 0; i < global::java.lang.String.instancehelper_length(src) / 2; i++)
            {
                // Each pair of character bytes becomes one byte, high nibble first, so "1A" yields
                // 0x1A.
                decoded[i] = (byte) (sbyte) uniteBytes((byte) (sbyte) bytes[i * 2], (byte) (sbyte) bytes[(i * 2) + 1]);
            }

            return decoded;
        }

        [LineNumberTable(new byte[] { 159, 160, 107, 104, 134, 100, 100, 103, 105, 136, 232, 58, 233, 72 })]
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string bytesToHexString(byte[] src)
        {
            var stringBuilder = new global::java.lang.StringBuilder("");
            // Null or empty input gives the empty string rather than an exception.
            if (src == null || src.Length <= 0)
            {
                return "";
            }

            for (var i = 0; i < src.Length; i++)
            {
                var value = src[i];
                // A C# byte converts to an int in 0..255, so toHexString gives one or two
                // lowercase hex digits; for example, 10 gives "a".
                var hex = global::java.lang.Integer.toHexString(value);
                if (global::java.lang.String.instancehelper_length(hex) < 2)
                {
                    // Pads single-digit values so that every byte takes exactly two characters,
                    // turning "a" into "0a". Appending the int 0 writes the character '0'.
                    stringBuilder.append(0);
                }

                stringBuilder.append(hex);
            }

            return stringBuilder.toString();
        }

        [LineNumberTable(new byte[] { 24, 99, 135, 103, 100, 57, 170 })]
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string addLeftZero(string str, int length)
        {
            if (str == null)
            {
                str = "";
            }

            // The original length is read once, so the loop adds exactly length minus that many
            // zeros; for example, ("7", 3) gives "007". A string already at or past length comes
            // back unchanged.
            var originalLength = global::java.lang.String.instancehelper_length(str);
            for (var i = 0; i < length - originalLength; i++)
            {
                str = new global::java.lang.StringBuilder().append('0').append(str).toString();
            }

            return str;
        }

        [LineNumberTable(new byte[] { 159, 128, 102, 127, 9, 38, 129, 101, 127, 9, 38, 129, 102 })]
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static byte uniteBytes(byte src0, byte src1)
        {
            // Each argument is an ASCII hex digit. Prefixing "0x" lets Byte.decode parse it as a
            // value from 0 to 15, and any other character makes decode throw a
            // NumberFormatException.
            var high = (sbyte) global::java.lang.Byte.decode(new global::java.lang.StringBuilder("0x")
                .append(global::java.lang.String.newhelper(new byte[] { src0 })).toString()).byteValue();
            high = (sbyte) (high << 4);
            var low = (sbyte) global::java.lang.Byte.decode(new global::java.lang.StringBuilder("0x")
                .append(global::java.lang.String.newhelper(new byte[] { src1 })).toString()).byteValue();
            // The shifted high nibble has zero low bits, so XOR here acts as OR: '1' and 'A' give
            // 0x10 ^ 0x0A = 0x1A.
            return (byte) (sbyte) (high ^ low);
        }

        [LineNumberTable(new byte[] { 42, 99, 135, 103, 100, 57, 170 })]
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string addRightZero(string str, int length)
        {
            if (str == null)
            {
                str = "";
            }

            var originalLength = global::java.lang.String.instancehelper_length(str);
            for (var i = 0; i < length - originalLength; i++)
            {
                // Uses the same count rule as addLeftZero, but the zeros go on the right, so ("7",
                // 3) gives "700".
                str = new global::java.lang.StringBuilder().append(str).append('0').toString();
            }

            return str;
        }

        [LineNumberTable(new byte[] { 60, 103, 100, 57, 170 })]
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string addRightSpace(string str, int length)
        {
            // The length is re-read on each pass, and spaces are added until the character count
            // reaches length. Longer strings are returned as they are.
            while (length - global::java.lang.String.instancehelper_length(str) > 0)
            {
                str = new global::java.lang.StringBuilder(str).append(' ').toString();
            }

            return str;
        }

        [LineNumberTable(new byte[] { 77, 98, 103, 141, 100, 99, 119, 102, 247, 60, 234, 73 })]
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string addStringAsSomeMultipe(string data, int leftorright, string @string, int num)
        {
            var result = data;
            // num must be nonzero. When the length is already a multiple of num, remainder is 0
            // and a full num copies are still added.
            var remainder = global::java.lang.String.instancehelper_length(data) % num;
            // For example, data of length 5 with num 4 gives remainder 1 and three copies, while
            // length 8 with num 4 gives four copies. Each copy is the whole @string, so a
            // multi-character @string adds more than one character per pass.
            for (var i = 0; i < num - remainder; i++)
            {
                // A value of 0 prepends and 1 appends; any other value leaves data unchanged.
                if (leftorright == 0)
                {
                    result = new global::java.lang.StringBuilder(global::java.lang.String.valueOf((object) @string))
                        .append(result).toString();
                }
                else if (leftorright == 1)
                {
                    result = new global::java.lang.StringBuilder(result).append(@string).toString();
                }
            }

            return result;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        [Throws(new[] { "java.lang.Exception" })]
        [Obsolete]
        [java.lang.Deprecated(new object[] { (byte) 64, "Ljava/lang/Deprecated;" })]
        [LineNumberTable(new byte[]
            { 159, 103, 66, 102, 139, 104, 105, 103, 106, 125, 98, 127, 2, 253, 57, 235, 74 })]
        public static string getRandomStringAccordingSystemtime(int len, bool isJustNum)
        {
            var justNum = isJustNum ? 1 : 0;
            var random = new global::java.util.Random();
            // The result starts with the 14-character timestamp, so the loop adds len minus 14
            // characters. A len of 14 or less returns the timestamp alone.
            var randomString = DateUtil.getSystemDateTime("yyyyMMddHHmmss");
            for (var i = 14; i < len; i++)
            {
                var coin = random.nextInt(2);
                // With isJustNum true, each added character is a coin flip between a digit and a
                // letter; with false, every added character is a letter.
                if (justNum != 0 && coin == 0)
                {
                    // nextInt(9) yields 0 through 8.
                    var digit = random.nextInt(9);
                    randomString = new global::java.lang.StringBuilder(randomString).append(global::java.lang.Integer.toString(digit))
                        .toString();
                }
                else
                {
                    // Math.random is in [0, 1), so the code point falls in 65..90, an uppercase
                    // letter from A to Z.
                    var letter = (char) (int) (65 + (global::java.lang.Math.random() * 26));
                    randomString = new global::java.lang.StringBuilder(randomString).append(letter).toString();
                }
            }

            return randomString;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        [Throws(new[] { "java.lang.Exception" })]
        [LineNumberTable(new byte[]
            { 160, 68, 102, 139, 104, 104, 106, 106, 125, 98, 127, 2, 253, 57, 235, 74 })]
        public static string getRandomStringAccordingSystemtimeForNumberFlag(int len, int numberflag)
        {
            var random = new global::java.util.Random();
            // The milliseconds make the prefix 17 characters long, which is why the loop starts at
            // 17.
            var randomString = DateUtil.getSystemDateTime("yyyyMMddHHmmssSSS");
            for (var i = 17; i < len; i++)
            {
                var coin = random.nextInt(2);
                // numberflag 0 gives digits only, 1 mixes digits and letters by coin flip, and any
                // other value gives letters only.
                if (numberflag == 0 || (numberflag == 1 && coin == 0))
                {
                    var digit = random.nextInt(9);
                    randomString = new global::java.lang.StringBuilder(randomString).append(global::java.lang.Integer.toString(digit))
                        .toString();
                }
                else
                {
                    var letter = (char) (int) (65 + global::java.lang.Math.random() * 26);
                    randomString = new global::java.lang.StringBuilder(randomString).append(letter).toString();
                }
            }

            return randomString;
        }

        [LineNumberTable(new byte[] { 160, 94, 99, 135, 104, 99, 100, 57, 170 })]
        [Throws(new[] { "java.io.UnsupportedEncodingException" })]
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string addRightSpaceForBytes(string str, string charset, int length)
        {
            if (str == null)
            {
                str = "";
            }

            // Padding is measured in encoded bytes in charset, not in characters: in UTF-8, "测试"
            // is 6 bytes, so length 8 adds two spaces. The byte count is taken once, before
            // padding, and one space is added per missing byte. An unknown charset throws
            // UnsupportedEncodingException.
            var bytes = global::java.lang.String.instancehelper_getBytes(str, charset);
            var byteCount = bytes.Length;
            for (var i = 0; i < length - byteCount; i++)
            {
                str = new global::java.lang.StringBuilder().append(str).append(' ').toString();
            }

            return str;
        }

        [LineNumberTable(new byte[]
        {
            160, 114, 102, 103, 111, 119, 132, 100, 63, 9, 170
        })]
        [Throws(new[] { "java.lang.Exception" })]
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string reverseString(string str)
        {
            var reversed = "";
            var length = global::java.lang.String.instancehelper_length(str);
            // Odd-length input gets a leading "0" so that it splits into whole two-character
            // pairs.
            if (length % 2 == 1)
            {
                str = new global::java.lang.StringBuilder("0").append(str).toString();
                length++;
            }

            // Pairs are copied from last to first while each pair keeps its inner order, which
            // swaps the byte order of a hex string: "12345" becomes "012345" and then "452301".
            for (var i = 0; i < length / 2; i++)
            {
                reversed = new global::java.lang.StringBuilder(reversed)
                    .append(global::java.lang.String.instancehelper_substring(str, length - 2 - (i * 2), length - (i * 2)))
                    .toString();
            }

            return reversed;
        }

        [Throws(new[] { "java.lang.Exception" })]
        [LineNumberTable(new byte[]
        {
            160, 136, 107, 105, 110, 136
        })]
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string convertHexCentToDecYuan(string hexCentStr)
        {
            var decimalFormat = new global::java.text.DecimalFormat("###.00");
            // The input is a hexadecimal cent count within int range; other text throws
            // NumberFormatException. For example, "1F4" is 500 cents.
            var cents = global::java.lang.Integer.parseInt(hexCentStr, 16);
            var yuan = cents / 100d;
            // "###.00" always prints two decimals but no leading zero, so 500 cents gives "5.00"
            // and 50 cents gives ".50".
            var formatted = decimalFormat.format(yuan);
            return formatted;
        }

        [Throws(new[] { "java.lang.Exception" })]
        [LineNumberTable(new byte[]
        {
            160, 154, 109, 105, 2, 232, 69
        })]
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool isValueIn(string value, string[] strs)
        {
            foreach (var candidate in strs)
            {
                // The comparison is exact and case-sensitive, and the first match ends the search.
                if (global::java.lang.String.instancehelper_equals(value, candidate))
                {
                    return true;
                }
            }

            return false;
        }

        [LineNumberTable(new byte[]
        {
            160, 173, 108, 134, 102, 102, 102, 98, 103, 108, 104, 104, 104, 98, 135, 235, 55,
            232, 75
        })]
        [Throws(new[] { "java.lang.Exception" })]
        [MethodImpl(MethodImplOptions.NoInlining)]
        [Signature("(Ljava/lang/String;)Ljava/util/Map<Ljava/lang/String;Ljava/lang/String;>;")]
        public static global::java.util.Map convertRequestStringToMap(string str)
        {
            // StringTokenizer skips empty tokens, so "a=1&&b=2" yields two entries and an empty
            // input yields an empty map.
            var stringTokenizer = new global::java.util.StringTokenizer(str, "&");
            var hashMap = new global::java.util.HashMap();
            while (stringTokenizer.hasMoreTokens())
            {
                var token = stringTokenizer.nextToken();
                var pairTokenizer = new global::java.util.StringTokenizer(token, "=");
                // A token made only of '=' characters has no key token, and nextToken then throws
                // NoSuchElementException.
                var key = pairTokenizer.nextToken();
                string value;
                if (pairTokenizer.hasMoreTokens())
                {
                    // Only the text up to the next '=' is kept: "a=b=c" maps a to "b", and "a==b"
                    // also maps a to "b".
                    value = pairTokenizer.nextToken();
                }
                else
                {
                    value = "";
                }

                // A repeated key replaces the earlier value, so the last occurrence wins.
                hashMap.put(key, value);
            }

            return hashMap;
        }

        [LineNumberTable(new byte[]
        {
            160, 203, 110, 134, 115, 134, 103, 135, 104, 100, 43, 169, 136
        })]
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string StringAndStringXor(string s1, string s2)
        {
            if (global::java.lang.String.instancehelper_length(s1) != global::java.lang.String.instancehelper_length(s2))
            {
                // Errors are reported as the marker strings "ERR1" for unequal lengths and "ERR2"
                // for odd lengths, not as exceptions, so callers must check for them.
                return "ERR1";
            }

            if (0 != global::java.lang.String.instancehelper_length(s1) % 2)
            {
                return "ERR2";
            }

            var first = hexStringToBytes(s1);
            var second = hexStringToBytes(s2);
            var xored = new byte[first.Length];
            for (var i = 0; i < first.Length; i++)
            {
                // The XOR is applied byte by byte; "0F" and "F0" give "FF".
                xored[i] = (byte) ((sbyte) first[i] ^ (sbyte) second[i]);
            }

            var hex = bytesToHexString(xored);
            // The output is uppercased, unlike bytesToHexString, which writes lowercase.
            return global::java.lang.String.instancehelper_toUpperCase(hex);
        }

        [LineNumberTable(new byte[] { 160, 230, 99, 130, 122, 130 })]
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool isNull(string str)
        {
            if (str == null)
            {
                return true;
            }

            // trim removes leading and trailing characters up to and including the space
            // character, so a whitespace-only string counts as null here.
            if (global::java.lang.String.instancehelper_length(global::java.lang.String.instancehelper_trim(str)) == 0 ||
                global::java.lang.String.instancehelper_equals(str, ""))
            {
                return true;
            }

            return false;
        }

        [LineNumberTable(new byte[] { 160, 247, 99, 130 })]
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string nvl(object ao_obj1, string as_val1)
        {
            if (ao_obj1 == null)
            {
                return as_val1;
            }

            // Non-null values are converted with toString and trimmed. The fallback as_val1 is
            // returned as given, without trimming.
            return global::java.lang.String.instancehelper_trim(global::java.lang.Object.instancehelper_toString(ao_obj1));
        }

        [LineNumberTable(new byte[]
        {
            161, 22, 126, 126, 159, 1
        })]
        [Throws(new[] { "java.lang.Exception" })]
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void main(string[] args)
        {
            // Prints the lowercase hex of the UTF-8 bytes of three sample strings; each Chinese
            // character takes three bytes.
            global::java.lang.System.@out.println(global::welrovex.tools.util.StringUtil.bytesToHexString(
                global::java.lang.String.instancehelper_getBytes("instid=12345678", "UTF-8")));
            global::java.lang.System.@out.println(global::welrovex.tools.util.StringUtil.bytesToHexString(
                global::java.lang.String.instancehelper_getBytes("mchntid=1000001", "UTF-8")));
            global::java.lang.System.@out.println(global::welrovex.tools.util.StringUtil.bytesToHexString(
                global::java.lang.String.instancehelper_getBytes("parkname=测试车场123", "UTF-8")));
        }
    }
}
