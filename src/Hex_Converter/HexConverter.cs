using System;
using Microsoft.VisualBasic;

namespace Hex_Converter
{
   public class HexConverter
    {
        public string PasswordDecription(ref string Data)
        {
            string one= "";
            string two = "";
          

            while (Data.Length >0)
            { 
                
                one =Convert.ToChar( Convert.ToUInt32(Data.Substring(0, 2), 16) ).ToString();
                two = two +  one;
                Data = Data.Substring(2, Data.Length - 2);
                
            }
            return two;
        }
         public string PasswordEncription(ref string Data)
        {
            string one;
            string two = "";
           

            while (Data.Length > 0)
            {
                one = Conversion.Hex(Strings.Asc(Data.Substring(0,1).ToString()));
                Data = Data.Substring(1, Data.Length - 1);

                two = two + one;
            }
            return two; 
            
        }
    }
}
