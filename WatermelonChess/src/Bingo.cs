using System;

namespace WatermelonChess
{
    /// <summary>
    /// The bingo rules: a 5×5 board holding 1 to 25 in random order; five complete lines is bingo.
    /// </summary>
    public class Bingo
    {
        public int[] board = new int[25];
        public bool[] marked = new bool[25];

        public Bingo()
        {
            Random random = new Random();
            for (int i = 0; i < 25; i++)
            {
                board[i] = i + 1;
            }
            for (int i = 24; i > 0; i--)
            {
                int j = random.Next(i + 1);
                int swap = board[i];
                board[i] = board[j];
                board[j] = swap;
            }
        }

        /// <summary>
        /// Marks a called number; false when it is not on the board, is already marked, or the game is won.
        /// </summary>
        public bool mark(int number)
        {
            int place = Array.IndexOf(board, number);
            if (place < 0 || marked[place] || isBingo())
            {
                return false;
            }
            marked[place] = true;
            return true;
        }

        /// <summary>
        /// Counts the complete lines: five rows, five columns and the two diagonals.
        /// </summary>
        public int lines()
        {
            int count = 0;
            bool diagonal = true;
            bool antidiagonal = true;
            for (int i = 0; i < 5; i++)
            {
                bool row = true;
                bool column = true;
                for (int j = 0; j < 5; j++)
                {
                    row &= marked[i * 5 + j];
                    column &= marked[j * 5 + i];
                }
                if (row)
                {
                    count++;
                }
                if (column)
                {
                    count++;
                }
                diagonal &= marked[i * 6];
                antidiagonal &= marked[i * 4 + 4];
            }
            if (diagonal)
            {
                count++;
            }
            if (antidiagonal)
            {
                count++;
            }
            return count;
        }

        public bool isBingo()
        {
            return lines() >= 5;
        }
    }
}
