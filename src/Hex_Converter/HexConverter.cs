/*
 * Converts text to hexadecimal character codes and back: encoding appends each character's code in
 * hex, and decoding turns each pair of hex digits into one character.
 */
using System;
using Microsoft.VisualBasic;

namespace Hex_Converter
{
   public class HexConverter
    {
        public string PasswordDecription(ref string Data)
        {
            string character= "";
            string decoded = "";
          

            // Consumes Data from the front, so the caller's string, passed by ref, is empty on
            // return; for example "4142" decodes to "AB".
            while (Data.Length >0)
            { 
                
                character =Convert.ToChar( Convert.ToUInt32(Data.Substring(0, 2), 16) ).ToString();
                decoded = decoded +  character;
                Data = Data.Substring(2, Data.Length - 2);
                
            }
            return decoded;
        }
         public string PasswordEncription(ref string Data)
        {
            string hex;
            string encoded = "";
           

            while (Data.Length > 0)
            {
                hex = Conversion.Hex(Strings.Asc(Data.Substring(0,1)));
                Data = Data.Substring(1, Data.Length - 1);

                encoded = encoded + hex;
            }
            return encoded; 
            
        }
    }
}
