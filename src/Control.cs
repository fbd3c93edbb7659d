/*
 * Runs a console game loop over the shared Model m: Next_Cmd prints the board, reads one line and
 * passes it to Interpret_Cmd, which splits it into a command word and one option and calls the
 * matching Cmd_ method. The handlers mostly return 0 when done and 1 for a rejected command;
 * Next_Cmd prints cmd_error on 1 and stops on 2. Cmd_Think runs the engine search, plays the
 * chosen move and copies its fields into the static ShoGiAI.m state. Cmd_MakeMove plays a typed
 * move only after finding it in the generated legal list.
 */
namespace ShogiAI
{
public class Control
{
	public Model m;
	/// <summary>
	/// Holds the last line read; Next_Cmd replaces the array with the line's characters, so the
	/// initial buffer size does not limit input length.
	/// </summary>
	public char[] cmd_str = new char[Data.NOMAL_BUF_SIZE];

	public Control(Model model)
	{
		m = model;
	}
	/// <summary>
	/// Prints the board, reads and runs one command, then calls itself again, so the command loop
	/// is carried by recursion. It returns only after a command reports code 2 or the input ends.
	/// </summary>
	public int Next_Cmd()
	{
		int command_type;
		int status = m.Get_Game_Status();//通常/王手/終了情報

		m.Print_Board();
		// Once the game has ended, Interpret_Cmd takes only reset while the status is 2.
		if (m.Check_Game() != 0)//対局が終了していたら
		{
			System.Console.Write("懳嬊廔椆側偺偱婝晥偺曐懚側偳傪峴偭偰偔偩偝偄丅\n");
			System.Console.Write(" reset 僐儅儞僪偱栠傝傑偡.\n"); 
			System.Console.Write("Command:");

			string line = System.Console.ReadLine();
			// A null line means standard input has ended, and returning 0 unwinds the whole chain
			// of recursive calls.
			if (line == null) return 0;
			cmd_str = line.ToCharArray();

			command_type = Interpret_Cmd();
			if (command_type == 1) {
				System.Console.Write("cmd_error\n");
				return Next_Cmd();
			} 
			else if (command_type == 2) {
				System.Console.Write("serious error occured\n");
				System.Console.Write("exit game\n");
				return 0;
			}
		}
		else
		{
			if (!m.Get_Turn())
				System.Console.Write("white:");
			else 
				System.Console.Write("black:");

			string line = System.Console.ReadLine();
			if (line == null) return 0;
			cmd_str = line.ToCharArray();
			command_type = Interpret_Cmd();
			if (command_type == 1) {
				System.Console.Write("cmd_error\n");
				return Next_Cmd();
			} 
			else if (command_type == 2) {
				System.Console.Write("serious error occured\n");
				System.Console.Write("exit game\n");
				return 0;
			}
		}
		// Any code other than 1 or 2, such as 0 or a value passed up from Cmd_Resign, reaches here
		// and reads the next command; the nested result is discarded.
		Next_Cmd();
		return 0;
	}
	public int Interpret_Cmd()
	{
		int game_status = m.Get_Game_Status();//0:通常 1:王手 2:終局
		string cmd = "";
		string option = "";
		string temp = new string(cmd_str);
		// Splitting at single spaces turns "think" into one element, so option stays empty, while
		// "move  x" with two spaces gives an empty second element and option is empty too.
		string[] arrays = temp.Split(' ');
		cmd = arrays[0];
		if (arrays.Length > 1)
			option = arrays[1];
		// An empty line, or one starting with a space, leaves cmd empty.
		if (cmd == "")
			return 1;
		// Commands are dispatched in the normal state and in check. After the game has ended, only
		// reset is, and every other command gives 1.
		if (game_status != 2 || cmd == "reset")
		{
			if (cmd == "move")
				return Cmd_MakeMove(option.ToCharArray());
			if (cmd == "think")
				return Cmd_Think();
			if (cmd == "reset")
				return Cmd_Reset();
			if (cmd == "setply")
				return Cmd_Set_Ply(option.ToCharArray());
			if (cmd == "setqply")
				return Cmd_Set_Qply(option.ToCharArray());
			if (cmd == "back")
				return Cmd_Back();
			if (cmd == "null")
				return Cmd_NullMove();
			if (cmd == "resign")
				return Cmd_Resign();
		}
		return 1;
	}
	public int Is_Move(string str)
	{
		return 1;
	}
	public int Cmd_Think()
	{
		try
		{
            ShoGiAI.m.CurBroadString = m.Get_Turn() ? "别人走：" : "自己走：";
			m.Init_Node_Num();//初始化Node
			uint xmove;
			long start;
			long stop;

			//开始探索 Start from the current location
			start = System.DateTime.Now.Ticks / System.TimeSpan.TicksPerMillisecond;
            m.ID_Search(m.Get_Ply());
			stop = System.DateTime.Now.Ticks / System.TimeSpan.TicksPerMillisecond;
            xmove = m.Get_MOVE_CURRENT();
			System.Console.Write("憤扵嶕帪娫:" + (double)(stop - start) / Data.CLOCKS_PER_SEC + "昩\n");
			System.Console.Write("昡壙抣: " + Get_AI_Score() + "\n");
			// The elapsed milliseconds are added to the running total, which the next lines split
			// into minutes and the remaining seconds.
			m.Add_Time(stop - start);
			if (m.Get_Turn())
				System.Console.Write("巚峫宱夁帪娫(屻庤)丗" + m.Get_Time() / Data.CLOCKS_PER_SEC / 60 + "暘 " + (m.Get_Time() / Data.CLOCKS_PER_SEC % 60) + "昩");
			else
				System.Console.Write("巚峫宱夁帪娫(愭庤)丗" + m.Get_Time() / Data.CLOCKS_PER_SEC / 60 + "暘 " + (m.Get_Time() / Data.CLOCKS_PER_SEC % 60) + "昩");

			// A zero move means the search found nothing to play, so only the GiveUpMove flag and
			// message are set and the board is left as it is.
			if (xmove == 0) {
                ShoGiAI.m.GiveUpMove = true;
                ShoGiAI.m.CurBroadString += "there is no legal move.....";
				System.Console.Write("there is no legal move\n");
			}
			else {
                ShoGiAI.m.GiveUpMove = false;
				m.MAKEMOVE(xmove);
				
				// The repetition flag and hash log are refreshed right after MAKEMOVE, in the same
				// order Cmd_MakeMove uses, so both ways of moving keep repetition tracking in
				// step.
				m.Change_FlagFoldRep(m.Check_Foldrep());
				m.Update_Hashlog();

				if (m.Get_Turn())
					System.Console.Write("愭庤");
				else
					System.Console.Write("屻庤");
                m.Print_Move(xmove);
                // The from, promote, to and piece fields are unpacked with the Data bit helpers,
                // and setMoveOver(true) then marks the move as finished.
                ShoGiAI.m.End_From = (uint)Data.GET_FROM(xmove);
                ShoGiAI.m.End_Pro = (uint)Data.GET_PROMOTE(xmove);
                ShoGiAI.m.End_Ito = (uint)Data.GET_TO(xmove);
                ShoGiAI.m.End_Piece = (uint)Data.GET_M_PIECE(xmove);

                ShoGiAI.m.setMoveOver(true);
			}
		}
        catch (System.Exception ex)
        {
            // Exceptions are appended to the display string instead of propagating, and 0 is still
            // returned, so the loop continues.
            ShoGiAI.m.CurBroadString += "Get Error:" + ex.Message;
        }
		return 0;
	}
	public int Cmd_MakeMove(char[] str)
	{
		uint xmove;
		uint n = 0;
		// Convert_Move signals text it cannot parse by returning 1.
		if ((xmove = m.Convert_Move(str)) == 1) {
			System.Console.Write("convert_move failed \n");
			return 1;
		}
		// Generates the legal moves at index 0 and scans them in order; a move not among the n
		// entries is refused before the board is touched.
		n = (uint)m.GEN_LEGAL(0);		/* check if the xmove is legal */
		uint i = 0;
		for (; ; ) {
			if (i == n) {
				System.Console.Write("@Cmd_Make_Move: ILLEGAL MOVE\n"); 
				return 1;
			}
			if (xmove == m.Get_Pmove(0, i)) break;		/* move is legal */
			i++;
		}
		m.MAKEMOVE(xmove);
		m.Change_FlagFoldRep(m.Check_Foldrep());
		m.Update_Hashlog();
		m.Print_Move(xmove);
		return 0;
	}
	public int Cmd_Reset()
	{
		m.init_board();
		return 0;
	}
	public int Cmd_Set_Ply(char[] str)
	{
		// An empty or non-numeric option, or a true result from Change_Ply, becomes error code 1.
		return (!float.TryParse(new string(str), out float ply) || m.Change_Ply(ply)) ? 1 : 0;
	}
	public int Cmd_Set_Qply(char[] str)
	{
		return (!float.TryParse(new string(str), out float qply) || m.Change_Qply(qply)) ? 1 : 0;
	}
	public int Cmd_Back()
	{
		// A true result from Back is reported as failure; otherwise repetition state is recomputed
		// after the step back.
		if (m.Back()) return 1;
		m.Recalc_Foldrep();
		return 0;
	}
	public int Cmd_NullMove()
	{
		m.NullMove();
		// The null move is recorded in the item log under the word "null".
		m.Write_Item_Log("null".ToCharArray());
		return 0;
	}
	public int Cmd_Resign()
	{
		return m.Resign_Game();
	}
	public int Get_AI_Score()
	{
		return m.Get_AI_SCORE();
	}
}
}
