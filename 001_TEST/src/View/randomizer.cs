/*
 * Builds random strings of a given length from chosen character classes: digits, printable ASCII
 * punctuation, lowercase letters and uppercase letters. Each pass of the loop picks one of four
 * classes at random and adds a character only if that class is enabled. A pass that lands on a
 * disabled class adds nothing and the loop tries again.
 */
using System;

namespace TEST.View

{
    public class Randomizer{
        
        public Randomizer() { }
        
        /// <summary>
        /// Each new character is put in front of the string rather than appended. With every flag
        /// false the loop never ends for intLength above zero; for zero or less it returns an empty
        /// string at once.
        /// </summary>
        public static string getRandomizer(int intLength, bool booNumber, bool booSign, bool booSmallword, bool booBigword)
        {
            Random objRandom = new Random();
            int intTmpRandomizerLength = 0, intTmpRandomizer = 0;
            string strRandomizer = "";

            while (intTmpRandomizerLength < intLength)
            {
                // The upper bound of Next is excluded, so this gives 1 to 4, one value per class.
                intTmpRandomizer = objRandom.Next(1, 5);

                if (intTmpRandomizer == 1 && booNumber)
                {
                    intTmpRandomizer = objRandom.Next(0, 10);

                    strRandomizer = intTmpRandomizer.ToString() + strRandomizer;

                    intTmpRandomizerLength++;
                }
                else if (intTmpRandomizer == 2 && booSign)
                {
                    // Each of four ASCII ranges is chosen with chance 1/4 whatever its size:
                    // 33-47, 58-64, 91-96 and 123-126 are all the printable non-alphanumeric
                    // characters except space.
                    intTmpRandomizer = objRandom.Next(1, 5);

                    if (intTmpRandomizer == 1)
                    {
                        intTmpRandomizer = objRandom.Next(33, 48);

                        strRandomizer = ((char)intTmpRandomizer).ToString() + strRandomizer;

                        intTmpRandomizerLength++;
                    }
                    else if (intTmpRandomizer == 2)
                    {
                        intTmpRandomizer = objRandom.Next(58, 65);

                        strRandomizer = ((char)intTmpRandomizer).ToString() + strRandomizer;

                        intTmpRandomizerLength++;
                    }
                    else if (intTmpRandomizer == 3)
                    {
                        intTmpRandomizer = objRandom.Next(91, 97);

                        strRandomizer = ((char)intTmpRandomizer).ToString() + strRandomizer;

                        intTmpRandomizerLength++;
                    }
                    else if (intTmpRandomizer == 4)
                    {
                        intTmpRandomizer = objRandom.Next(123, 127);

                        strRandomizer = ((char)intTmpRandomizer).ToString() + strRandomizer;

                        intTmpRandomizerLength++;
                    }
                }
                else if (intTmpRandomizer == 3 && booSmallword)
                {
                    // 97 to 122 covers 'a' to 'z', and the uppercase branch below uses 65 to 90
                    // for 'A' to 'Z'.
                    intTmpRandomizer = objRandom.Next(97, 123);

                    strRandomizer = ((char)intTmpRandomizer).ToString() + strRandomizer;

                    intTmpRandomizerLength++;
                }
                else if (intTmpRandomizer == 4 && booBigword)
                {
                    intTmpRandomizer = objRandom.Next(65, 91);

                    strRandomizer = ((char)intTmpRandomizer).ToString() + strRandomizer;

                    intTmpRandomizerLength++;
                }
            }

            return strRandomizer;
        }
    }
}
