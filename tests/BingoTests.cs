/*
 * Tests Bingo by board place rather than number: markAll looks up the number at each place and
 * asserts it marks. Places run row by row, so place p is row p/5, column p%5.
 */
using System.Linq;
using WatermelonChess;
using Xunit;

public class BingoTests
{
    private static void markAll(Bingo bingo, params int[] places)
    {
        foreach (int place in places)
        {
            Assert.True(bingo.mark(bingo.board[place]));
        }
    }

    [Fact]
    public void the_board_holds_1_to_25_once_each()
    {
        Assert.Equal(Enumerable.Range(1, 25), new Bingo().board.OrderBy(number => number));
    }

    [Fact]
    public void a_row_a_column_and_each_diagonal_count_one_line_once_complete()
    {
        // The lines are row 1, column 2, the diagonal (multiples of 6) and the antidiagonal (4 to
        // 20 in steps of 4). Each is checked on a fresh board.
        int[][] lines = {
            new[] { 5, 6, 7, 8, 9 },
            new[] { 2, 7, 12, 17, 22 },
            new[] { 0, 6, 12, 18, 24 },
            new[] { 4, 8, 12, 16, 20 } };
        foreach (int[] line in lines)
        {
            Bingo bingo = new Bingo();
            markAll(bingo, line.Take(4).ToArray());
            Assert.Equal(0, bingo.lines());
            markAll(bingo, line[4]);
            Assert.Equal(1, bingo.lines());
        }
    }

    [Fact]
    public void five_lines_make_bingo_and_then_no_number_is_marked()
    {
        Bingo bingo = new Bingo();
        // Places 0 to 19 fill rows 0 to 3. No column or diagonal is complete while row 4 is empty.
        markAll(bingo, Enumerable.Range(0, 20).ToArray());
        Assert.Equal(4, bingo.lines());
        Assert.False(bingo.isBingo());
        // Place 21 completes column 1 (places 1, 6, 11, 16, 21), the fifth line.
        markAll(bingo, 21);
        Assert.Equal(5, bingo.lines());
        Assert.True(bingo.isBingo());
        Assert.False(bingo.mark(bingo.board[22]));
        Assert.False(bingo.marked[22]);
    }

    [Fact]
    public void a_number_off_the_board_or_called_twice_is_not_marked()
    {
        Bingo bingo = new Bingo();
        // The board holds only 1 to 25, so 0 and 26 are not found.
        Assert.False(bingo.mark(0));
        Assert.False(bingo.mark(26));
        Assert.DoesNotContain(true, bingo.marked);
        Assert.True(bingo.mark(7));
        Assert.False(bingo.mark(7));
        Assert.Equal(1, bingo.marked.Count(m => m));
    }
}
