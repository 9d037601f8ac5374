/*
 * Computes the edit distance between two strings, the fewest single-character insertions,
 * deletions and substitutions that turn one into the other. It then returns that count as an
 * integer percentage of the longer string's length. ComputeSimilarity fills the full
 * dynamic-programming matrix, while ComputeRollingSimilarity keeps only two columns of it; both
 * give the same number for a pair because the distance is symmetric.
 */
using System;

namespace IxveZo.PhotoSideBySide
{
    public class Levenshtein
    {
        public Levenshtein()
        {
        }

        /// <summary>
        /// For example, "kitten" and "sitting" are 3 edits apart, which gives 100 * 3 / 7 = 42
        /// after integer division. Memory use grows with sRow's length only.
        /// </summary>
        public int ComputeRollingSimilarity(String sRow, String sCol)
        {
            int RowLen = sRow.Length;  // length of sRow
            int ColLen = sCol.Length;  // length of sCol
            int RowIdx;                // iterates through sRow
            int ColIdx;                // iterates through sCol
            char Row_i;                // ith character of sRow
            char Col_j;                // jth character of sCol
            int cost;                  // cost

            /// Test string length
            if (Math.Max(sRow.Length, sCol.Length) > Math.Pow(2, 31))
                throw (new Exception("\nMaximum string length in Levenshtein.iLD is " + Math.Pow(2, 31) + ".\nYours is " + Math.Max(sRow.Length, sCol.Length) + "."));

            // Step 1

            if (RowLen == 0)
            {
                // When one string is empty, the other's raw length is returned without scaling, so
                // "" and "abc" give 3.
                return ColLen;
            }

            if (ColLen == 0)
            {
                return RowLen;
            }

            /// Create the two vectors
            int[] v0 = new int[RowLen + 1];
            // v0 holds the previous column and v1 the one being built. v0[0] keeps its default 0,
            // the cost of matching two empty prefixes.
            int[] v1 = new int[RowLen + 1];
            int[] vTmp;
            /// Step 2
            /// Initialize the first vector
            for (RowIdx = 1; RowIdx <= RowLen; RowIdx++)
            {
                v0[RowIdx] = RowIdx;
            }

            // Step 3

            /// Fore each column
            for (ColIdx = 1; ColIdx <= ColLen; ColIdx++)
            {
                /// Set the 0'th element to the column number
                v1[0] = ColIdx;

                Col_j = sCol[ColIdx - 1];


                // Step 4

                /// Fore each row
                for (RowIdx = 1; RowIdx <= RowLen; RowIdx++)
                {
                    Row_i = sRow[RowIdx - 1];


                    // Step 5

                    if (Row_i == Col_j)
                    {
                        cost = 0;
                    }
                    else
                    {
                        cost = 1;
                    }


                    // Step 6

                    int iMin = v0[RowIdx] + 1;
                    // The three candidates cost one more than the cell to the left or above, or
                    // the diagonal cell plus cost when the characters differ.
                    int iAbove = v1[RowIdx - 1] + 1;
                    int iDiagonal = v0[RowIdx - 1] + cost;

                    if (iAbove < iMin)
                    {
                        iMin = iAbove;
                    }

                    if (iDiagonal < iMin)
                    {
                        iMin = iDiagonal;
                    }

                    v1[RowIdx] = iMin;
                }

                // Step 7
                /// Swap the vectors

                vTmp = v0;
                // After the swap v0 holds the finished column, so the final distance is read from
                // v0.
                v0 = v1;
                v1 = vTmp;

            }

            // Step 8

            /// Result -- normalize it - Convert to a percentage;
            int iMaxLen = Math.Max(RowLen, ColLen);
            // 0 means the strings are equal, and 100 means every position differs; larger values
            // mean less alike.
            return (100 * (v0[RowLen]) / iMaxLen);
        }

        /// <summary>
        /// Returns the smallest of the three values; ties keep the earlier argument.
        /// </summary>
        private int iMinimum(int a, int b, int c)
        {
            int iMin = a;

            if (b < iMin)
            {
                iMin = b;
            }

            if (c < iMin)
            {
                iMin = c;
            }

            return iMin;
        }
        
        
        public int ComputeSimilarity(String sNew, String sOld)
        {
            int[,] matrix;              // matrix
            int len_new = sNew.Length;  // length of sNew
            int len_old = sOld.Length;  // length of sOld
            int i;                  // iterates through sNew
            int j;                  // iterates through sOld
            char ochar_old;         // jth character of sOld
            char ochar_new;         // ith character of sNew
            int cost;               // cost


            if (Math.Max(sNew.Length, sOld.Length) > Math.Pow(2, 31))
                throw (new Exception("\nMaximum string length in Levenshtein.LD is " + Math.Pow(2, 31) + ".\nYours is " + Math.Max(sNew.Length, sOld.Length) + "."));

            // Step 1

            if (len_new == 0)
            {
                return len_old;
            }

            if (len_old == 0)
            {
                return len_new;
            }

            // The matrix has (len_new + 1) x (len_old + 1) cells, so memory grows with the product
            // of both lengths.
            matrix = new int[len_new + 1, len_old + 1];

            // Step 2

            for (i = 0; i <= len_new; i++)
            {
                // The first column and row hold the cost of building a prefix from an empty
                // string, one step per character.
                matrix[i, 0] = i;
            }

            for (j = 0; j <= len_old; j++)
            {
                matrix[0, j] = j;
            }

            // Step 3

            for (i = 1; i <= len_new; i++)
            {

                ochar_new = sNew[i - 1];

                // Step 4

                for (j = 1; j <= len_old; j++)
                {

                    ochar_old = sOld[j - 1];

                    // Step 5

                    if (ochar_new == ochar_old)
                    {
                        cost = 0;
                    }
                    else
                    {
                        cost = 1;
                    }

                    // Step 6

                    matrix[i, j] =
                        iMinimum(matrix[i - 1, j] + 1,
                        matrix[i, j - 1] + 1,
                        matrix[i - 1, j - 1] + cost
                        );

                }
            }

            // Step 7
            
            Console.WriteLine("Distance: " + matrix[len_new, len_old]);

            /// Result -- normalize it - Convert to a percentage;
            int iMaxLen = Math.Max(len_new, len_old);
            // Scaled the same way as the rolling version, by the longer length with integer
            // division.
            return (100 * (matrix[len_new, len_old]) / iMaxLen);
        }
    }
}
