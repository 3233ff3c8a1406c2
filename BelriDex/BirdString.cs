/*
 * Text helpers for line handling, word wrapping and a gender code mapping. The join and wrap
 * methods both walk a string with IndexOf from a moving start index and append each piece to an
 * output string. The wrap method also needs a Graphics and Font to measure text in pixels. The
 * gender mapping is a two-way table between Russian labels and the codes 0, 1 and 2.
 */
using System;
using System.Text;
using System.Drawing;

namespace BelriDex
{
    /// <summary>
    /// String helpers; LineBreak is the CR LF pair that the join and wrap methods split on and
    /// insert.
    /// </summary>
    public class BirdString
    {
        public static string LineBreak = "\r\n";
        /// <summary>
        /// Returns the index of each '\n' in x, in order; an empty string gives an empty list.
        /// </summary>
        public static System.Collections.ArrayList ReadLineLocation(string x)
        {
            System.Collections.ArrayList lineLocations = new System.Collections.ArrayList();
            for (int num = 0; num < x.Length; num++)
            {
                if (x[num] == '\n')
                {
                    lineLocations.Add(num);
                }
            }
            return lineLocations;
        }
        /// <summary>
        /// True when x holds at least one '\n'.
        /// </summary>
        public static bool HasLineBreak(string x)
        {
            return x.IndexOf('\n') >= 0;
        }
        /// <summary>
        ///TurnMultiLinesToOneLineWithSpaces 将多行转换到一行并且用空格分割
        /// </summary>
        /// <param name="multiLine"></param>
        /// <returns></returns>
        public static string TurnMultiLinesToOneLineWithSpaces(string multiLine)
        {
            int eachBegin = 0;
            int Return = 0;
            string oneline = "";
            do
            {
                // Each CR LF found after the start is replaced by one space, so a, CR LF, b
                // becomes "a b"; the loop ends when no further break is found at an index above
                // zero.
                Return = multiLine.IndexOf(LineBreak, eachBegin);
                if (Return > 0)
                {
                    oneline = oneline + multiLine.Substring(eachBegin, Return - eachBegin) + " ";
                    eachBegin = Return + LineBreak.Length;
                }
            } while (Return > 0);
            // Whatever follows the last handled break is copied unchanged.
            oneline = oneline + multiLine.Substring(eachBegin, multiLine.Length - eachBegin);
            return oneline;
        }
        /// <summary>
        /// 将一行变为规定长度的文本
        /// </summary>
        /// <param name="oneLine">原始行文本</param>
        /// <param name="width">需要长度</param>
        /// <returns></returns>
        public static string TurnOneLineToCertainWidth(Graphics g, string oneLine, int width, Font ft)
        {
            int eachBegin = 0;
            int blank = 0;
            string newline = "";
            string verify = "";
            do
            {
                // Each word ends at a space; only a space past index zero splits off a word.
                blank = oneLine.IndexOf(" ", eachBegin);
                if (blank > 0)
                {
                    verify = verify + oneLine.Substring(eachBegin, blank - eachBegin) + " ";
                    // verify holds the current line so far; once it reaches width, the word starts
                    // a new line after LineBreak.
                    if (g.MeasureString(verify, ft).Width < width)
                    {
                        newline = newline + oneLine.Substring(eachBegin, blank - eachBegin) + " ";
                    }
                    else
                    {
                        newline = newline + LineBreak + oneLine.Substring(eachBegin, blank - eachBegin) + " ";
                        // verify is reset to just this word, so later measurements count only the
                        // new line's text.
                        verify = oneLine.Substring(eachBegin, blank - eachBegin) + " ";
                    }
                    eachBegin = blank + " ".Length;
                }
            } while (blank > 0);
            // The text after the last space is appended after an extra space, without being
            // measured.
            newline = newline + " " + oneLine.Substring(eachBegin, oneLine.Length - eachBegin);
            return newline;


        }
        public static string SexTransfer(string x)
        {
            string SexValue = "";
            // Labels map to codes and codes map back to labels; any other value, including a case
            // mismatch, gives an empty string.
            switch (x)
            {
                case "Женский":
                    SexValue = "0";
                    break;
                case "Мужской":
                    SexValue = "1";
                    break;
                case "Другой":
                    SexValue = "2";
                    break;
                case "0":
                    SexValue = "Женский";
                    break;
                case "1":
                    SexValue = "Мужской";
                    break;
                case "2":
                    SexValue = "Другой";
                    break;
                default:
                    SexValue = "";
                    break;
            }
            return SexValue;
        }
    }
}
