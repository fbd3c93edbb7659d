/*
 * Drives the static game model and controller through text command lines exactly as a player would
 * type them, then checks what comes back: the code from Interpret_Cmd, the rendered board text,
 * and queries on the model such as turn, search depth and end situation. Because every test shares
 * that static state, parallel runs are switched off. Helpers build command strings, render the
 * board, and play move sequences that must all be accepted.
 */
using ShogiAI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace ShogiAI.Tests
{
	// Model and Control are static in ShoGiAI, so each test starts from initialize() and types its
	// lines the way Next_Cmd hands them to Interpret_Cmd.
	public class CommandTests
	{
		/// <summary>
		/// xUnit builds a new instance for each fact, so the model is reset before every test.
		/// </summary>
		public CommandTests()
		{
			ShoGiAI.initialize();
		}

		/// <summary>
		/// Tests read 0 as an accepted command and 1 as a refused one.
		/// </summary>
		static int Cmd(string line)
		{
			ShoGiAI.c.cmd_str = line.ToCharArray();
			return ShoGiAI.c.Interpret_Cmd();
		}

		/// <summary>
		/// Print_Board writes into CurBroadString, which is cleared first and read back afterwards.
		/// </summary>
		static string Board()
		{
			ShoGiAI.m.CurBroadString = "";
			ShoGiAI.m.Print_Board();
			return ShoGiAI.m.CurBroadString;
		}

		/// <summary>
		/// Stops the test at the first move that is refused.
		/// </summary>
		static void Play(params string[] moves)
		{
			foreach (string move in moves)
				Assert.Equal(0, Cmd("move " + move));
		}

		[Fact]
		public void Board_display_shows_the_starting_rows()
		{
			string board = Board();
			Assert.Contains("|v马|v王|v象|1", board);
			Assert.Contains("| 象| 王| 马|4", board);
		}

		[Fact]
		public void Empty_and_unknown_commands_give_1()
		{
			Assert.Equal(1, Cmd(""));
			Assert.Equal(1, Cmd("jump b3b2HI"));
		}

		[Fact]
		public void Move_plays_a_legal_move_and_refuses_others()
		{
			string start = Board();
			// A two-square step, a bad file and a truncated move are each refused and leave the
			// board unchanged.
			Assert.Equal(1, Cmd("move b3b1HI"));
			Assert.Equal(1, Cmd("move x3b2HI"));
			Assert.Equal(1, Cmd("move b3"));
			Assert.Equal(start, Board());
			// The chick takes the opposing chick, lands in the mover's captures, and passes the
			// turn.
			Assert.Equal(0, Cmd("move b3b2HI"));
			Assert.Contains("我的俘虏\n 鸡*1\n", Board());
			Assert.True(ShoGiAI.m.Get_Turn());
		}

		[Fact]
		public void Reset_restores_the_starting_board()
		{
			string start = Board();
			Play("b3b2HI");
			Assert.Equal(0, Cmd("reset"));
			Assert.Equal(start, Board());
			Assert.False(ShoGiAI.m.Get_Turn());
		}

		[Fact]
		public void Setply_and_setqply_refuse_depths_over_the_maximum()
		{
			Assert.Equal(0, Cmd("setply 3"));
			Assert.Equal(3, ShoGiAI.m.Get_Ply());
			// A refused depth keeps the earlier value of 3, as do a missing argument and a
			// non-numeric one.
			Assert.Equal(1, Cmd("setply 20"));
			Assert.Equal(3, ShoGiAI.m.Get_Ply());
			Assert.Equal(1, Cmd("setqply 200"));
			Assert.Equal(1, Cmd("setply"));
			Assert.Equal(1, Cmd("setqply x"));
			Assert.Equal(3, ShoGiAI.m.Get_Ply());
		}

		[Fact]
		public void Resign_ends_the_game_once()
		{
			Assert.Equal(0, Cmd("resign"));
			Assert.Equal(1, ShoGiAI.m.Check_Game());
			Assert.Equal(End_Situation.TORYO, ShoGiAI.m.GetEndSituation());
			// A second resign is refused because the game is already over.
			Assert.Equal(1, Cmd("resign"));
		}

		[Fact]
		public void Null_passes_the_turn()
		{
			Assert.Equal(0, Cmd("null"));
			Assert.True(ShoGiAI.m.Get_Turn());
		}

		[Fact]
		public void Back_takes_the_last_move_back()
		{
			string start = Board();
			Assert.Equal(1, Cmd("back"));
			Play("b3b2HI");
			Assert.Equal(0, Cmd("back"));
			Assert.Equal(start, Board());
			Assert.False(ShoGiAI.m.Get_Turn());

			Play("b3b2HI");
			// An extra log line follows the move, but back must still return the chick and empty
			// the captures.
			Assert.Equal(0, ShoGiAI.m.Write_Item_Log("get 6:1 x".ToCharArray()));
			Assert.Equal(0, Cmd("back"));
			string board = Board();
			Assert.Contains("|   |   | 鸡|3", board);
			Assert.Contains("我的俘虏\n\n对方的俘虏", board);
		}

		[Fact]
		public void Back_after_null_undoes_the_pass_then_the_move()
		{
			string start = Board();
			Play("b3b2HI");
			Assert.Equal(0, Cmd("null"));
			// The first back undoes only the pass, so the turn stays with the second player. The
			// next back undoes the move, and a third finds nothing left.
			Assert.Equal(0, Cmd("back"));
			Assert.True(ShoGiAI.m.Get_Turn());
			Assert.Equal(0, Cmd("back"));
			Assert.Equal(start, Board());
			Assert.False(ShoGiAI.m.Get_Turn());
			Assert.Equal(1, Cmd("back"));
		}

		[Fact]
		public void Next_Cmd_runs_typed_lines_until_the_input_ends()
		{
			// The bogus line is refused without stopping the loop. Next_Cmd returns 0 once the
			// reader runs dry.
			System.Console.SetIn(new System.IO.StringReader("bogus\nmove b3b2HI\n"));
			Assert.Equal(0, ShoGiAI.c.Next_Cmd());
			Assert.True(ShoGiAI.m.Get_Turn());
		}

		[Fact]
		public void Transposition_entries_keep_their_type_and_sign()
		{
			// A positive and a negative score go under different keys, and each probe must return
			// its own code.
			ShoGiAI.m.Hash_Store(1, 1, 50, 0, 1);
			Assert.Equal(3, ShoGiAI.m.Hash_Probe(-100, 100, 1, 0));
			ShoGiAI.m.Hash_Store(2, 2, -50, 0, 1);
			Assert.Equal(2, ShoGiAI.m.Hash_Probe(-40, 100, 2, 0));
		}

		[Fact]
		public void Think_has_the_elephant_take_the_lion()
		{
			Play("b3b2HI", "c1b2ZO", "b4c3RA");
			Assert.Equal(0, Cmd("setply 3"));
			// Think plays its chosen move itself, and that move ends the game by capture.
			Assert.Equal(0, Cmd("think"));
			Assert.Equal(6u, ShoGiAI.m.get_ito());
			Assert.True(ShoGiAI.m.getMoveOver());
			Assert.Equal(1, ShoGiAI.m.Check_Game());
			Assert.Equal(End_Situation.CAPTURED, ShoGiAI.m.GetEndSituation());
		}

		[Fact]
		public void Chicks_promote_only_as_NI_into_the_far_row()
		{
			Play("b3b2HI", "a1a2KI");
			// A chick entering the far row is refused as HI and accepted only as NI.
			Assert.Equal(1, Cmd("move b2b1HI"));
			Assert.Equal(0, Cmd("move b2b1NI"));
			Assert.Equal(1u << 1, ShoGiAI.m.Get_Board(5));
			Assert.Equal(0u, ShoGiAI.m.Get_Board(1));

			Cmd("reset");
			// The null pass lets the second player make the same check toward the opposite row.
			Cmd("null");
			Play("b2b3HI", "c4c3KI");
			Assert.Equal(1, Cmd("move b3b4HI"));
			Assert.Equal(0, Cmd("move b3b4NI"));
			Assert.Equal(1u << 10, ShoGiAI.m.Get_Board(10));
		}

		[Fact]
		public void Drops_go_onto_empty_squares_only_for_either_side()
		{
			Play("b3b2HI", "c1b2ZO");
			// The 00 prefix drops a piece from hand. An occupied square is refused, and so is the
			// same drop repeated.
			Assert.Equal(1, Cmd("move 00c4HI"));
			Assert.Equal(0, Cmd("move 00b3HI"));
			Assert.Equal(1, Cmd("move 00b3HI"));
			Assert.Equal(0, Cmd("move 00c2HI"));
			Assert.Equal(1u << 7, ShoGiAI.m.Get_Board(1));
			Assert.Equal(1u << 3, ShoGiAI.m.Get_Board(6));
		}

		[Fact]
		public void Capture_only_list_holds_the_captures_alone()
		{
			uint capture = ShoGiAI.m.Convert_Move("b3b2HI".ToCharArray());
			// Four legal moves exist at the start, and only the chick capture appears in the
			// capture-only list.
			Assert.Equal(4, ShoGiAI.m.GEN_LEGAL(0));
			Assert.Equal(1, ShoGiAI.m.GEN_CAP_LEGAL(0));
			Assert.Equal(capture, ShoGiAI.m.Get_Pmove(0, 0));
			Cmd("null");
			capture = ShoGiAI.m.Convert_Move("b2b3HI".ToCharArray());
			Assert.Equal(1, ShoGiAI.m.GEN_CAP_LEGAL(0));
			Assert.Equal(capture, ShoGiAI.m.Get_Pmove(0, 0));
		}

		[Fact]
		public void A_lion_safe_on_the_far_row_ends_the_game_by_try()
		{
			Play("b4a3RA", "b2b3HI", "a3a2RA", "b1c2RA", "a2a1RA");
			Assert.Equal(1, ShoGiAI.m.Check_Game());
			Assert.Equal(End_Situation.TRY, ShoGiAI.m.GetEndSituation());
		}

		[Fact]
		public void Repeating_the_position_ends_the_game()
		{
			// Each cycle of four moves returns to the starting position, so the third cycle ends
			// the game.
			for (int i = 0; i < 3; i++)
			{
				Assert.Equal(0, ShoGiAI.m.Check_Game());
				Play("b4c3RA", "a1a2KI", "c3b4RA", "a2a1KI");
			}
			Assert.Equal(1, ShoGiAI.m.Check_Game());
			Assert.Equal(End_Situation.FOLDREP, ShoGiAI.m.GetEndSituation());

			// A takeback leaves no false repetition behind.
			Cmd("reset");
			Play("b4c3RA", "a1a2KI", "c3b4RA", "a2a1KI");
			// The undone position must not keep counting toward the repetition total.
			Assert.Equal(0, Cmd("back"));
			Play("a2a1KI", "b4c3RA", "a1a2KI", "c3b4RA");
			Assert.Equal(0, ShoGiAI.m.Check_Game());

			// Positions after a first-player drop repeat as well.
			Cmd("reset");
			Play("b3b2HI", "c1b2ZO");
			for (int i = 0; i < 2; i++)
			{
				Assert.Equal(0, ShoGiAI.m.Check_Game());
				Play("00c2HI", "b1c2RA", "c4c3KI", "c2b1RA", "c3c4KI");
				Play("00b3HI", "b4b3RA", "a1a2KI", "b3b4RA", "a2a1KI");
			}
			Assert.Equal(1, ShoGiAI.m.Check_Game());
		}
	}
}
