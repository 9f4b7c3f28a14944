/*
 * Extension methods for byte arrays and strings. They hash to lowercase hex, save to disk, encode
 * and decode Base64 and Base16, decode UTF-8, and parse a string array into integers. Each method
 * works on its own. IMD5 and IToBase16 write hex the same way, two lowercase characters per byte,
 * and IFromBase16 reads that form back.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Text;

namespace Renvivik.Extensions
{
    public static class ArrayX
    {
        /// <summary>
        /// Null and empty input both return "" instead of a hash.
        /// </summary>
        public static string IMD5(this byte[] bytesToSave)
        {
            if (bytesToSave == null)
            {
                return "";

            }


            if (bytesToSave.Length < 1)
            {
                return "";

            }

            var m = new MD5CryptoServiceProvider();
            var hash = m.ComputeHash(bytesToSave);
            var hashString = new StringBuilder();
            for (int i = 0; i < hash.Length; i++)
            {
                // "x2" writes each byte as two lowercase hex digits, so the 16-byte MD5 digest
                // becomes 32 characters; a byte of 10 gives "0a".
                hashString.Append(hash[i].ToString("x2"));
            }
            return hashString.ToString();
        }

        /// <summary>
        /// A null array writes nothing and leaves any existing file as it is; otherwise the file is
        /// created or overwritten.
        /// </summary>
        public static void ISaveToFile(this byte[] bytesToSave, string path)
        {
            if (bytesToSave == null)
            {
                return;

            }


            File.WriteAllBytes(path, bytesToSave);
        }

        public static string IToBase64(this byte[] bytes)
        {
            return Convert.ToBase64String(bytes);
        }
        public static string IToBase16(this byte[] bytes)
        {

            if (bytes == null || bytes.Length == 0)
            {
                return "";
            }


            StringBuilder hex = new StringBuilder();
            foreach (byte b in bytes)
            {
                string hexFormat = b.ToString("x2"); //the x = hex and the 2 is the number of character to display.
                hex.Append(hexFormat);
            }
            return hex.ToString();
        }

        /// <summary>
        /// Reads two characters per byte, so it expects an even-length hex string after ITrim;
        /// "0aff" gives bytes 10 and 255. Null or empty input gives an empty array.
        /// </summary>
        public static byte[] IFromBase16(this string hex)
        {
            if (string.IsNullOrEmpty(hex))
            {
                return new byte[] { };

            }


            hex = hex.ITrim();

            int length = hex.Length;
            byte[] bytes = new byte[length / 2];
            for (int i = 0; i < length; i += 2)
            {
                bytes[i / 2] = Convert.ToByte(hex.Substring(i, 2), 16);
            }
            return bytes;
        }

        public static byte[] IFromBase64String(this string str)
        {
            return Convert.FromBase64String(str);
        }

        public static string IToUTF8(this byte[] bytes)
        {
            return Encoding.UTF8.GetString(bytes);
        }

        /// <summary>
        /// Entries that don't parse as int are dropped without notice, such as null, blank, "1.5"
        /// or out-of-range text. The result can therefore be shorter than the input, and positions
        /// no longer line up with it.
        /// </summary>
        public static List<int> IToIntList(this string[] strArray)
        {
            List<int> result = new List<int>();

            int outInt = 0;
            foreach (var item in strArray)
            {
                if (int.TryParse(item, out outInt))
                {

                    result.Add(outInt);


                }

            }

            return result;


        }



    }
}
