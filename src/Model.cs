/*
 * Holds the full state of a two-player game on a 12-square board (3 columns by 4 rows) and
 * searches it for a move. The state is shared as fields: eleven bitboards indexed by piece (1–5
 * for the first player, 6–10 for the second), packed hands, occupancy masks, a move log with item
 * entries, Zobrist keys, a transposition table and per-ply move buffers. Move generation fills
 * pmove rows from precomputed attack tables. MakeMove, v_MakeMove and their unmake pairs update
 * the boards, hands, SCORE, POS_SCORE and HASH_KEY step by step, and each unmake pops the log slot
 * its make filled. ID_Search deepens Root_absearch, which drives the negamax absearch with
 * quiet_search at the leaves.
 */
using System;

namespace ShogiAI
{
	/**
	 * 游戏的模型类型对象，当中包含了众多的游戏参数，根据这些参数就可以确定游戏是否结束，以及游戏结束的状态是什么.
	 */
	public partial class Model  {                             // モデルクラス
//----- ボード情報 -----
private uint[] bb_board = new uint[11];     // 駒の配置を表す
/// <summary>
/// Hand counts packed into bit fields, read through Data.hand_sift, Data.add_hand and
/// Data.Get_Hand_Num. Print_Board walks it as consecutive 2-bit fields, one per piece type 1–5.
/// </summary>
private uint w_hand;                        // 先手側の持駒
private uint b_hand;                        // 後手側の持駒
/// <summary>
/// Union of bitboards 0–5 as built in init_board. Every make, unmake and item-undo must toggle the
/// same bits here that it toggles in bb_board, or move generation will see ghost pieces.
/// </summary>
private uint w_occ;                         // 先手側の占有を表す
private uint b_occ;                         // 後手側の占有を表す
/// <summary>
/// Recomputed as w_occ | b_occ at the end of each make and unmake. Gen_Drop_To reads it to find
/// empty squares, so it must be current before generating drops.
/// </summary>
private uint all_occ;                       // 全体の占有を表す

//----- ゲーム情報 ------------
private uint[] p_log = new uint[Data.MAX_PLAY_LOG];	  /* 1手前までの記録[手数]*/
/// <summary>
/// Count of moves made, and also the p_log slot the next move is OR-ed into. For that reason the
/// slot must be zero beforehand; the unmake methods clear it.
/// </summary>
private uint log_current;
/// <summary>
/// Per move index, a comma-separated list of item entries with the newest first. Write_Item_Log
/// prepends entries and Delete_Item_Log pops them.
/// </summary>
private string[] p_log_item = new string[Data.MAX_PLAY_LOG];
/// <summary>
/// HASH_KEY recorded after each move, indexed by log_current-1. Update_Hashlog and Recalc_Foldrep
/// compare against it to detect repeated positions.
/// </summary>
private ulong[] old_hash = new ulong[Data.MAX_PLAY_LOG];
/// <summary>
/// Keys of positions already seen more than once. Check_Foldrep scans the first rep_hash_count
/// entries, and there is room for half as many entries as the log has.
/// </summary>
private ulong[] fold_rep_hash = new ulong[Data.MAX_PLAY_LOG/2];
private uint rep_hash_count;
private uint[] history = new uint[Data.MAX_PLAY_LOG];
string[] item_history= new string[Data.MAX_PLAY_LOG];
private int[] item_current = new int[Data.MAX_PLAY_LOG];
private int[] item_count = new int[Data.MAX_PLAY_LOG];
private uint h_current, h_count;

/// <summary>
/// One row of generated moves per ply. Rows cover both search and quiescence plies because
/// quiet_search carries on the ply numbering below absearch.
/// </summary>
private uint[,] pmove = new uint[Data.MAX_SEARCH_PLY + Data.MAX_QSEARCH_PLY, Data.MAX_PMOVE_NUM];     /* 評価前のの指し手生成バッファ */
/// <summary>
/// Scratch scores for Sort_Pmove, kept index-for-index with the pmove row being sorted.
/// </summary>
private int[] data = new int[Data.MAX_PMOVE_NUM];         /* 指し手生成バッファん */
/// <summary>
/// Best move found so far at each ply. Root_absearch and absearch write it, and Print_Move_List
/// prints its first four entries.
/// </summary>
private uint[] move_list = new uint[Data.MAX_SEARCH_PLY]; /* 指し手記録 */

//----- 利き情報 --------------
private uint[] hi_atk = new uint[Data.MAX_POSITION_NUM];
/// <summary>
/// Each attack table maps a square 0–11 to a 12-bit mask of squares. ni_atk holds the first
/// player's NI steps: three forward (toward index 0), two sideways and one back. Attacks_To also
/// uses it backwards, as the squares from which a second-player NI reaches pos.
/// </summary>
private uint[] ni_atk = new uint[Data.MAX_POSITION_NUM];
private uint[] zo_atk = new uint[Data.MAX_POSITION_NUM];
private uint[] ki_atk = new uint[Data.MAX_POSITION_NUM];
private uint[] ra_atk = new uint[Data.MAX_POSITION_NUM];
/// <summary>
/// Second player's HI step, one row toward higher indexes (i+3). It is 0 on the last row because a
/// HI cannot stand there unpromoted.
/// </summary>
private uint[] ehi_atk = new uint[Data.MAX_POSITION_NUM];
private uint[] eni_atk = new uint[Data.MAX_POSITION_NUM];


	
//----- 探索に関するパラメータ -------------
private float max_ply, max_qply;            // 読む最大深さ
/// <summary>
/// Nodes visited in the current root search. absearch and quiet_search increment it, and
/// Root_absearch resets it.
/// </summary>
private uint node_num;                      // 総節点数
private int[] piece_eval= new int[11];
/// <summary>
/// Per piece and square bonus. init_board zeroes it, and POS_SCORE changes only by adding or
/// subtracting these entries during make and unmake.
/// </summary>
private int[,] pos_eval= new int[11,Data.MAX_POSITION_NUM];	// 位置評価関数テーブル
/// <summary>
/// SCORE is the material balance seen from the first player: it goes up on the first player's
/// captures and promotions and down on the second player's.
/// </summary>
private int SCORE, POS_SCORE;               // 評価値(駒割)
private int AI_SCORE;                       // AI側の評価値
private long[] t_game=new long[2];
private string[] p_name=new string[2];
private bool[] p_status=new bool[2];
public bool GiveUpMove=false;
public bool isMoveOver = false;
/// <summary>
/// Zobrist keys, one per piece index and square. HASH_KEY is the XOR of the keys of every occupied
/// square, so placing or removing a piece is a single XOR.
/// </summary>
private ulong [,]piece_rand = new ulong[11, Data.MAX_POSITION_NUM];					// 位置ごとの乱数
/// <summary>
/// Zobrist keys for hand counts, indexed by side, piece slot and count. init_hash_rand fills counts
/// 0–2 only, and a hand holding n pieces contributes the XOR of the keys for counts 1..n.
/// </summary>
private ulong [,,]hand_rand = new ulong[2, 11, Data.MAX_PIECE_HAND + 1];	// 持駒ごとの乱数
/// <summary>
/// Width of the random noise Get_R_SCORE adds to evaluations. With 100 the noise is 0–99, which
/// varies play between otherwise equal moves.
/// </summary>
private uint rand_size;                     // 乱数の振れ幅
private uint [] rand_table = new uint[Data.RAND_TABLE_SIZE];
private uint rand_count;
/// <summary>
/// Best root move from the latest Root_absearch. It is 0 while a search is starting, and read back
/// through Get_MOVE_CURRENT.
/// </summary>
private uint MOVE_CURRENT;                  // 選択した手
/// <summary>
/// max_eval marks win/loss scores. Scores within MAX_SEARCH_PLY of ±max_eval count as decided
/// results in Hash_Probe, absearch and ID_Search.
/// </summary>
private int max_eval, try_eval, draw_eval;  // 評価値の最大値，トライを上がれる場合の評価値，千日手の評価値
/// <summary>
/// Side to move: false means the first player (boards 1–5), true means the second (boards 6–10).
/// MAKEMOVE, UNMAKEMOVE and every generator branch on it.
/// </summary>
private bool turn;                          // false : 先手番，true : 後手番
private long t_limit;
private int game_status;                    // 0     : ゲーム中，
                                            // 1     : ゲーム終了
private int end_status;                     // ゲームがどのように終了したか  0    : ゲーム続行中，
                                            // 1    : 陣営が投了した
                                            // 2    : トライ
                                            // 3    : ライオンの捕獲
                                            // 4    : 千日手
private bool flag_3fold_rep;                // 千日手チェックフラグ
/// <summary>
/// Incremental Zobrist key of the current position, including the side to move through turn_rand.
/// It must always equal what Calc_HASH_KEY would compute from scratch.
/// </summary>
private ulong HASH_KEY;                     // ハッシュキー (全体の局面を表すキー)
private ulong turn_rand;                    // 手番用の乱数
/// <summary>
/// Null until Init_Trans_Pos_Table runs. Clear_TPT, Hash_Store and Hash_Probe all index it, so that
/// call has to come first, init_board included.
/// </summary>
private trans_ptable[] tpt;			/* 置換表 */
private trans_ptable[] tpt_orig;    /* for dynamic allocate */
/// <summary>
/// 2^LOG2_TPT_SIZE minus one. ANDing a key with it gives a table index; for example, with
/// LOG2_TPT_SIZE 16 the index is the key's low 16 bits.
/// </summary>
private ulong hash_mask;
private int HASH_VALUE;                     // 置換表で見つかった場合の評価値
private int hash_hit;                       // 置換表ヒット数
private int hash_overwrite;                 // 置換表上書き数
private Control dbcmd;
/// <summary>
/// Text built by Print_Board, which appends to it; that method never resets it.
/// </summary>
public string CurBroadString;

/* 局面データを読みて終局したか判定する 2010/12/22 */
public End_Situation GetEndSituation()
		{
			// Maps the stored integer code straight to the End_Situation enum. Resign_Game and
			// Check_Game are where this file sets that code.
			return (End_Situation)end_status;
		}
//便于对应c#中字符的回传实现
public uint End_From;
public uint End_Pro;
public uint End_Ito;
public uint End_Piece;
//返回对应的数值
public uint get_ito(){return End_Ito;}
public uint get_Piece() { return End_Piece; }
public uint get_ifrom() { return End_From; }
public uint get_Pro() { return End_Pro; }
//支持对棋盘中制指令的保留
public string get_CurBroadString() { return CurBroadString; }

/// <summary>
/// Fills pmove[ply] with captures only, for the side to move, starting at index 0, and returns how
/// many there are. It returns 0 when the opponent's RA stands on its goal row unattacked, or when
/// the mover's own RA is gone.
/// </summary>
public int GEN_CAP_LEGAL(uint ply){
		uint ipos;
		bool fTry;

		if (turn) {
			// With the second player to move, the opponent is the first player, whose RA reaches
			// its goal on squares 0–2 (mask 0x7).
			ipos = Data.pop_1st_bit(bb_board[4]);
			//相手のライオンがトライしている場合は合法手なし
			fTry = ((bb_board[4] & 0x00000007) != 0 && Attacks_To(ipos) == 0);
			// The mover's RA missing (captured) or an opponent try that stands both end the game,
			// so no moves are generated.
			if (bb_board[9] == 0 || fTry) {
				return 0;
			}
			return v_Gen_Cap_Legal(0, ply);
		}
		else {
			ipos = Data.pop_1st_bit(bb_board[9]);
			fTry = ((bb_board[9] & 0x00000e00) != 0 && v_Attacks_To(ipos) == 0);
			if (bb_board[4] == 0 || fTry) {
				return 0;
			}
			return Gen_Cap_Legal(0,ply);
		}
	}

	/*===========================================================
$ posに利いている後手側の駒を列挙する  $
===========================================================*/
public uint Attacks_To(uint pos)
	{
		uint  bb_tmp = 0;
		
		if (pos == Data.NO_1_BIT)	return 0;
		// The first player's movement tables double as reverse lookups. hi_atk[pos] is the square
		// a second-player HI would step from to reach pos, so ANDing it with that player's board
		// finds the attackers. Returns 0 for NO_1_BIT, which covers a lion that is absent.
		bb_tmp |= (hi_atk[pos] & bb_board[6]);
		bb_tmp |= (ni_atk[pos] & bb_board[10]);
		bb_tmp |= (zo_atk[pos] & bb_board[7]);
		bb_tmp |= (ki_atk[pos] & bb_board[8]);
		bb_tmp |= (ra_atk[pos] & bb_board[9]);
		return bb_tmp;
	}

/*===========================================================
$ posに利いている先手側の駒を列挙する   $
===========================================================*/
public uint v_Attacks_To(uint pos)
	{
		uint bb_tmp = 0;
		
		if (pos == Data.NO_1_BIT)	return 0;
		// Mirror of Attacks_To: it uses the second player's direction tables (ehi_atk, eni_atk) to
		// find first-player HI and NI that reach pos. The symmetric ZO, KI and RA tables are
		// shared by both sides.
		bb_tmp |= (ehi_atk[pos] & bb_board[1]);
		bb_tmp |= (eni_atk[pos] & bb_board[5]);
		bb_tmp |=(zo_atk[pos] & bb_board[2]);
		bb_tmp |=(ki_atk[pos] & bb_board[3]);
		bb_tmp |=(ra_atk[pos] & bb_board[4]);
		return bb_tmp;
	}

/*===========================================================
$ make the next move list  $
===========================================================*/
	public int GEN_LEGAL(uint ply)
	{
		// Generates every move for the side to move into pmove[ply]: board moves first, then drops
		// appended after them. It returns the total, which is 0 under the same game-over tests as
		// GEN_CAP_LEGAL.
		int legal_num = 0;
		uint i_pos;
		bool fTry;
		if (turn) {
			i_pos = Data.pop_1st_bit(bb_board[4]);
			fTry = ((bb_board[4] & 0x00000007) != 0 && Attacks_To(i_pos) == 0);
			if (bb_board[9] == 0 || fTry) {
				return 0;
			}
			legal_num = v_Gen_Nomal_Legal((uint)legal_num, ply);
			legal_num = v_Gen_Drop_Legal((uint)legal_num, ply);
		}
		else {
			i_pos = Data.pop_1st_bit(bb_board[9]);
			fTry = ((bb_board[9] & 0x00000e00) != 0 && v_Attacks_To(i_pos) == 0);
			if (bb_board[4] == 0 || fTry) {
				return 0;
			}
			legal_num = Gen_Nomal_Legal((uint)legal_num, ply);
			legal_num = Gen_Drop_Legal((uint)legal_num, ply);
		}
		return legal_num;
	}

/*===========================================================
$ 駒の移動・駒打ちの指し手を生成する $
===========================================================*/
	/* target の升へ動く手番側の駒の指し手を pmove[ply, legal_num] から格納する */
	private int Gen_Move_To(uint legal_num, uint ply, bool v_side, uint target)
	{
		// The side's five boards are consecutive in the order HI, ZO, KI, RA, NI, so k in 0..4
		// selects board piece+k and the table that matches it.
		uint piece = v_side ? 6u : 1u;          // 鸡 (HI/EHI) から順に5種
		uint opp_occ = v_side ? w_occ : b_occ;
		uint far_row = v_side ? 0xe00u : 0x7u;  // 鸡が成る段

		for(uint k = 0; k < 5; k++){
			// Only HI and NI move differently for each side. ZO, KI and RA use shared symmetric
			// tables.
			uint[] atk = (k == 0) ? (v_side ? ehi_atk : hi_atk)
				: (k == 4) ? (v_side ? eni_atk : ni_atk)
				: (k == 1) ? zo_atk : (k == 2) ? ki_atk : ra_atk;
			uint tmp_occ = bb_board[piece + k];
			uint pos;

			while((pos = Data.pop_1st_bit(tmp_occ)) != Data.NO_1_BIT){
				// target limits destinations: the complement of the mover's own pieces for
				// ordinary moves, or the opponent's pieces for captures only.
				uint to_occ = atk[pos] & target;
				uint to;

				while((to = Data.pop_1st_bit(to_occ)) != Data.NO_1_BIT){
					uint bb_to = (uint)Data.Set_Bit((int)to);
					// A board move keeps the origin square in its low bits. Drops use PUT_PIECE
					// there instead.
					uint move = pos | Data.SET_TO(to) | Data.SET_M_PIECE(piece + k);

					if((opp_occ & bb_to) != 0) move |= Data.SET_CAP(1);
					// Promotion is automatic: any HI move landing on the far row gets the flag.
					// For example, a first-player HI moving 4→1 lands in 0x7 and is promoted.
					if(k == 0 && (far_row & bb_to) != 0) move |= Data.SET_PROMOTE(1);
					pmove[ply, legal_num++] = move;
					to_occ ^= bb_to;
				}
				tmp_occ ^= (uint)Data.Set_Bit((int)pos);
			}
		}
		return (int)legal_num;
	}

	/* 持ち駒 (piece から3種) を空いている升へ打つ指し手を格納する */
	private int Gen_Drop_To(uint legal_num, uint ply, uint piece, uint hand)
	{
		// Only the first three piece types (HI, ZO, KI) are ever dropped, because captured pieces
		// enter the hand in unpromoted form. Each type in hand produces one move for every empty
		// square.
		for(uint p = piece; p < piece + 3; p++){
			if(Data.Get_Hand_Num(hand, (int)Data.hand_sift[p]) == 0) continue;
			for(uint to = 0; to < 12; to++){
				if((all_occ & Data.Set_Bit((int)to)) == 0){
					pmove[ply, legal_num++] = (uint)Data.PUT_PIECE | Data.SET_TO(to) | Data.SET_M_PIECE(p);
				}
			}
		}
		return (int)legal_num;
	}

	/// <summary>
	/// The four thin wrappers pick the side and target mask: ~own occupancy for all moves, opponent
	/// occupancy for captures, and the side's hand for drops.
	/// </summary>
	public int Gen_Nomal_Legal(uint legal_num, uint ply) { return Gen_Move_To(legal_num, ply, false, ~w_occ); }
	public int Gen_Cap_Legal(uint legal_num, uint ply) { return Gen_Move_To(legal_num, ply, false, b_occ); }
	public int Gen_Drop_Legal(uint legal_num, uint ply) { return Gen_Drop_To(legal_num, ply, 1, w_hand); }
	public int v_Gen_Nomal_Legal(uint legal_num, uint ply) { return Gen_Move_To(legal_num, ply, true, ~b_occ); }
	public int v_Gen_Cap_Legal(uint legal_num, uint ply) { return Gen_Move_To(legal_num, ply, true, w_occ); }
	public int v_Gen_Drop_Legal(uint legal_num, uint ply) { return Gen_Drop_To(legal_num, ply, 6, b_hand); }

/*===========================================================
$ hash用seed値 $
===========================================================*/
	public void init_hash_rand()
	{
		// Fills every Zobrist key from Data.rand64. This must run before init_board, which builds
		// HASH_KEY from piece_rand; with zeroed keys every position would hash alike.
		int i, j;

		for(i=0;i<11;i++){
			/* 駒を置いた時の置換表用の乱数 */
			for(j=0;j<Data.MAX_POSITION_NUM;j++){
				piece_rand[i,j] = Data.rand64();
			}
			/* 持駒用の乱数 */
			for(j=0;j<3;j++){
				hand_rand[0,i,j] = Data.rand64();
			}
			for(j=0;j<3;j++){
				hand_rand[1,i,j] = Data.rand64();
			}
		}
		/* 手番の交代を表現する為の乱数 */
		turn_rand = Data.rand64();
	}

/*置換表の初期化 (realloc) */
	public int Init_Trans_Pos_Table()
	{
		uint          tpt_num;

		// Table size is a power of two so hash_mask can replace a modulo. tpt gets one extra slot
		// because Clear_TPT and Check_TPT_Fill loop up to and including Data.TPT_SIZE.
		tpt_num = (uint)(1 << Data.LOG2_TPT_SIZE);
		tpt_orig = new trans_ptable[tpt_num];
		tpt = new trans_ptable[tpt_num + 1];
		hash_mask = tpt_num - 1;
		return Clear_TPT();
	}
	
	public void Free_TPT()
	{
		tpt_orig = null;
	}
	
	/// <summary>
	/// Zeroes both words of every entry. A zero word2 then matches no real HASH_KEY except zero
	/// itself, so lookups miss.
	/// </summary>
	public int Clear_TPT()
	{
		int i;

		for(i=0;i<=Data.TPT_SIZE;i++){
			tpt[i].word1 = 0;
			tpt[i].word2 = 0;
		}
		return 0;
	}
/*置換表の格納*/
	//type:0=正確な値,1=下限値,2=上限値
	public int Hash_Store(int depth, uint type, int value, uint move, uint node)
	{
		ulong  h_key;
		uint n_bit;

		// One entry per index with no buckets. Colliding positions evict each other, and word2
		// keeps the full key to tell them apart.
		h_key = HASH_KEY & hash_mask;
		n_bit = Data.pop_1st_bit(node);
		// Only the low 16 bits of value are kept. Hash_Probe casts back through short to restore
		// the sign; for example, -5 is stored as 0xFFFB and read back as -5.
		ulong word1 = ((ulong)value & 0xffff)
			| Data.SET_MOVE((int)move)
			| Data.SET_DEPTH(depth)
			| Data.SET_TURN(turn ? 1 : 0)
			| Data.SET_TYPE((int)type)
			| Data.SET_NODE((int)n_bit);
		// Replacement rule for the same position: a deeper search replaces the entry, an
		// equal-depth one replaces it only with an exact value, and a shallower one is ignored. A
		// different position always overwrites the entry and counts as an overwrite.
		if(tpt[h_key].word2 == HASH_KEY){
			int entry_depth = (int)Data.GET_DEPTH(tpt[h_key].word1);
			if(entry_depth < depth){
			    tpt[h_key].word1 = word1;
				tpt[h_key].word2 = HASH_KEY;
			}else if(entry_depth == depth){
				if(type == 0){
				    tpt[h_key].word1 = word1;
				}
			}
		}else{
		    tpt[h_key].word1 = word1;
			tpt[h_key].word2 = HASH_KEY;
			hash_overwrite++;
		}
		return 0;
	}

	//置換表から参照
	//戻り値　0=V_EXACT  1=V_ALPHA  2=V_BETA  3=V_NONE
	public int Hash_Probe(int alpha, int beta, int depth, uint ply)
	{
		// Return codes: 1 means the stored lower bound already reaches beta, 2 means the stored
		// upper bound is at or below alpha, 0 means an exact value deep enough, and 3 means
		// unusable. HASH_VALUE carries the value back for codes 0–2.
		ulong h_key = HASH_KEY & hash_mask;
		if(HASH_KEY == tpt[h_key].word2){
			int entry_depth = (int)Data.GET_DEPTH(tpt[h_key].word1);
			int entry_type = (int)Data.GET_TYPE(tpt[h_key].word1);
			int entry_value = (short)Data.GET_VALUE(tpt[h_key].word1);
			// Win/loss scores (within MAX_SEARCH_PLY of max_eval) are accepted even from a
			// shallower entry, because a decided result does not change with depth.
			if((entry_type == 1) && (entry_value >= beta)
				&& (entry_depth >= depth || entry_value >= max_eval - Data.MAX_SEARCH_PLY)){
				HASH_VALUE = entry_value;
				hash_hit++;
				return 1;
			}else if((entry_type == 2) && (entry_value <= alpha)
				&& (entry_depth >= depth || entry_value <= -max_eval + Data.MAX_SEARCH_PLY)){
				HASH_VALUE = entry_value;
				hash_hit++;
				return 2;
			}else if(entry_type == 0 && entry_depth >= depth){
				HASH_VALUE = entry_value;
				hash_hit++;
				return 0;
			}
		}
		return 3;
	}


	/*===========================================================
	$ 盤面のハッシュキーを計算する $
	
	return : 盤面のハッシュ用キー
	===========================================================*/
	public ulong Calc_HASH_KEY()
	{
		// Rebuilds the key from scratch using the same scheme the make and unmake methods update
		// step by step: a piece key per occupied square, cumulative hand keys, and turn_rand when
		// the second player is to move.
		ulong h_key = 0;

		{
			uint tmp_occ = bb_board[1];
			uint pos;

			while((pos = Data.pop_1st_bit(tmp_occ))!= Data.NO_1_BIT){
				h_key ^= piece_rand[1,pos];
				tmp_occ ^= (uint)Data.Set_Bit((int)pos);
			}
		}
		{
			uint tmp_occ = bb_board[2];
			uint pos;

			while((pos = Data.pop_1st_bit(tmp_occ))!= Data.NO_1_BIT){
				h_key ^= piece_rand[2,pos];
				tmp_occ ^= (uint)Data.Set_Bit((int)pos);
			}
		}
		{
			uint tmp_occ = bb_board[3];
			uint pos;

			while((pos = Data.pop_1st_bit(tmp_occ))!= Data.NO_1_BIT){
				h_key ^= piece_rand[3,pos];
				tmp_occ ^= (uint)Data.Set_Bit((int)pos);
			}
		}
		{
			uint tmp_occ = bb_board[4];
			uint pos;

			while((pos = Data.pop_1st_bit(tmp_occ))!= Data.NO_1_BIT){
				h_key ^= piece_rand[4,pos];
				tmp_occ ^= (uint)Data.Set_Bit((int)pos);
			}
		}
		{
			uint tmp_occ = bb_board[5];
			uint pos;

			while((pos = Data.pop_1st_bit(tmp_occ))!= Data.NO_1_BIT){
				h_key ^= piece_rand[5,pos];
				tmp_occ ^= (uint)Data.Set_Bit((int)pos);
			}
		}
		{
			uint tmp_occ = bb_board[6];
			uint pos;

			while((pos = Data.pop_1st_bit(tmp_occ))!= Data.NO_1_BIT){
				h_key ^= piece_rand[6,pos];
				tmp_occ ^= (uint)Data.Set_Bit((int)pos);
			}
		}
		{
			uint tmp_occ = bb_board[7];
			uint pos;

			while((pos = Data.pop_1st_bit(tmp_occ))!= Data.NO_1_BIT){
				h_key ^= piece_rand[7,pos];
				tmp_occ ^= (uint)Data.Set_Bit((int)pos);
			}
		}
		{
			uint tmp_occ = bb_board[8];
			uint pos;

			while((pos = Data.pop_1st_bit(tmp_occ))!= Data.NO_1_BIT){
				h_key ^= piece_rand[8,pos];
				tmp_occ ^= (uint)Data.Set_Bit((int)pos);
			}
		}
		{
			uint tmp_occ = bb_board[9];
			uint pos;

			while((pos = Data.pop_1st_bit(tmp_occ))!= Data.NO_1_BIT){
				h_key ^= piece_rand[9,pos];
				tmp_occ ^= (uint)Data.Set_Bit((int)pos);
			}
		}
		{
			uint tmp_occ = bb_board[10];
			uint pos;

			while((pos = Data.pop_1st_bit(tmp_occ))!= Data.NO_1_BIT){
				h_key ^= piece_rand[10,pos];
				tmp_occ ^= (uint)Data.Set_Bit((int)pos);
			}
		}

		/* 先手側持ち駒 */
		{
			// A hand count n is folded in as the keys for n, n-1, …, 1. The make methods therefore
			// add or remove one count with a single XOR of the key at that count. The HI field is
			// used without a shift, the other fields are shifted down by hand_sift.
			ulong num = (ulong)Data.IsHand_HI((int)w_hand);

			while(num != 0){
				h_key ^= hand_rand[0,1,num];
				num--;
			}
		}
		{
			ulong num = (ulong)Data.IsHand_ZO((int)w_hand);

			num >>= (int)Data.hand_sift[2];
			while(num != 0){
				h_key ^= hand_rand[0,2,num];
				num--;
			}
		}
		{
			ulong num = (ulong)Data.IsHand_KI((int)w_hand);

			num >>= (int)Data.hand_sift[3];
			while(num != 0){
				h_key ^= hand_rand[0,3,num];
				num--;
			}
		}
		{
			ulong num = (ulong)Data.IsHand_RA((int)w_hand);

			num >>= (int)Data.hand_sift[4];
			while(num != 0){
				h_key ^= hand_rand[0,4,num];
				num--;
			}
		}

		/* 後手側持ち駒 */
		{
			ulong num = (ulong)Data.IsHand_HI((int)b_hand);

			while(num != 0){
				h_key ^= hand_rand[1,1,num];
				num--;
			}
		}
		{
			ulong num = (ulong)Data.IsHand_ZO((int)b_hand);

			num >>= (int)Data.hand_sift[7];
			while(num != 0){
				h_key ^= hand_rand[1,2,num];
				num--;
			}
		}
		{
			ulong num = (ulong)Data.IsHand_KI((int)b_hand);

			num >>= (int)Data.hand_sift[8];
			while(num != 0){
				h_key ^= hand_rand[1,3,num];
				num--;
			}
		}
		{
			ulong num = (ulong)Data.IsHand_RA((int)b_hand);

			num >>= (int)Data.hand_sift[9];
			while(num != 0){
				h_key ^= hand_rand[1,4,num];
				num--;
			}
		}

		if(turn){
			h_key ^= turn_rand;
		}
		return h_key;
	}
	
	/*置換表の充填率のチェック*/
	public void Check_TPT_Fill()
	{
		double num=0.0;

		for(int i=0;i<=Data.TPT_SIZE;i++){
			if(tpt[i].word2 == 0){
				num += 1.0;
			}
		}
	}

	/*===========================================================
	$ init gen range board per piece   $
	===========================================================*/
	
public void init_piece_atk(){
		// 自分から見た相手の駒の利きを計算
		for(int i=0;i<12;i++)
		{
			// Squares are numbered row*3 + column, with rows 0–3. This branch is column index 2,
			// where steps to i+1 would wrap rows, so only i-1, i-4 and i+2 appear sideways or
			// diagonally. i<3 and i>8 drop the moves that would leave the top or bottom row.
			if((i+1) % 3==0)
			{
				if(i<3)
				{
					hi_atk[i] = 0;
					ni_atk[i] = (uint)(Data.Set_Bit(i-1)
						| Data.Set_Bit(i+3));
					zo_atk[i] = (uint)Data.Set_Bit(i+2);
					ki_atk[i] = (uint)(Data.Set_Bit(i-1)
						| Data.Set_Bit(i+3));
					ra_atk[i] = (uint)(Data.Set_Bit(i-1)
						| Data.Set_Bit(i+2)
						| Data.Set_Bit(i+3));
					ehi_atk[i] = (uint)Data.Set_Bit(i+3);
					eni_atk[i] = (uint)(Data.Set_Bit(i-1)
						| Data.Set_Bit(i+2)
						| Data.Set_Bit(i+3));
				}
				else if(i>8)
				{
					hi_atk[i] = (uint)Data.Set_Bit(i-3);
					ni_atk[i] = (uint)(Data.Set_Bit(i-1)
						| Data.Set_Bit(i-3) | Data.Set_Bit(i-4));
					zo_atk[i] = (uint)Data.Set_Bit(i-4);
					ki_atk[i] = (uint)(Data.Set_Bit(i-1)
						| Data.Set_Bit(i-3));
					ra_atk[i] = (uint)(Data.Set_Bit(i-4)
						| Data.Set_Bit(i-3) | Data.Set_Bit(i-1));
					ehi_atk[i] = 0;
					eni_atk[i] = (uint)(Data.Set_Bit(i-1)
						| Data.Set_Bit(i-3));
				}
				else
				{
					hi_atk[i] = (uint)Data.Set_Bit(i-3);
					ni_atk[i] = (uint)(Data.Set_Bit(i-4)
						| Data.Set_Bit(i-3) | Data.Set_Bit(i-1) | Data.Set_Bit(i+3));
					zo_atk[i] = (uint)(Data.Set_Bit(i-4)
						| Data.Set_Bit(i+2));
					ki_atk[i] = (uint)(Data.Set_Bit(i-3)
						| Data.Set_Bit(i-1) | Data.Set_Bit(i+3));
					ra_atk[i] = (uint)(Data.Set_Bit(i-4) | Data.Set_Bit(i-3)
						| Data.Set_Bit(i-1) | Data.Set_Bit(i+2) | Data.Set_Bit(i+3));
					ehi_atk[i] = (uint)Data.Set_Bit(i+3);
					eni_atk[i] = (uint)(Data.Set_Bit(i-3)
						| Data.Set_Bit(i-1) | Data.Set_Bit(i+2) | Data.Set_Bit(i+3));
				}
			}
			else if(i % 3==0)
			{
				if(i<3)
				{
					hi_atk[i] = 0;
					ni_atk[i] = (uint)(Data.Set_Bit(i+1)
						| Data.Set_Bit(i+3));
					zo_atk[i] = (uint)Data.Set_Bit(i+4);
					ki_atk[i] = (uint)(Data.Set_Bit(i+1)
						| Data.Set_Bit(i+3));
					ra_atk[i] = (uint)(Data.Set_Bit(i+1)
						| Data.Set_Bit(i+3) | Data.Set_Bit(i+4));
					ehi_atk[i] = (uint)Data.Set_Bit(i+3);
					eni_atk[i] = (uint)(Data.Set_Bit(i+1)
						| Data.Set_Bit(i+3) | Data.Set_Bit(i+4));
				}
				else if(i>8)
				{
					hi_atk[i] = (uint)Data.Set_Bit(i-3);
					ni_atk[i] = (uint)(Data.Set_Bit(i-3)
						| Data.Set_Bit(i-2) | Data.Set_Bit(i+1));
					zo_atk[i] = (uint)Data.Set_Bit( i-2);
					ki_atk[i] = (uint)(Data.Set_Bit(i-3)
						| Data.Set_Bit(i+1));
					ra_atk[i] = (uint)(Data.Set_Bit(i-3)
						| Data.Set_Bit(i-2) | Data.Set_Bit(i+1));
					ehi_atk[i] = 0;
					eni_atk[i] = (uint)(Data.Set_Bit(i-3)
						| Data.Set_Bit(i+1));
				}
				else
				{
					hi_atk[i] = (uint)Data.Set_Bit( i-3);
					ni_atk[i] = (uint)(Data.Set_Bit(i-3)
						| Data.Set_Bit(i-2) | Data.Set_Bit(i+1) | Data.Set_Bit(i+3));
					zo_atk[i] = (uint)(Data.Set_Bit(i-2)
						| Data.Set_Bit(i+4));
					ki_atk[i] = (uint)(Data.Set_Bit(i-3)
						| Data.Set_Bit(i+1) | Data.Set_Bit(i+3));
					ra_atk[i] = (uint)(Data.Set_Bit(i-3)
						| Data.Set_Bit(i-2) | Data.Set_Bit(i+1)
						| Data.Set_Bit(i+3) | Data.Set_Bit(i+4));
					ehi_atk[i] = (uint)Data.Set_Bit(i+3);
					eni_atk[i] = (uint)(Data.Set_Bit(i-3)
						| Data.Set_Bit(i+1) | Data.Set_Bit(i+3) | Data.Set_Bit(i+4));
				}
			}
			else
			{
				if(i<3)
				{
					hi_atk[i] = 0;
					ni_atk[i] = (uint)(Data.Set_Bit(i-1)
						| Data.Set_Bit(i+1) | Data.Set_Bit(i+3));
					zo_atk[i] = (uint)(Data.Set_Bit(i+2)
						| Data.Set_Bit(i+4));
					ki_atk[i] = (uint)(Data.Set_Bit(i-1)
						| Data.Set_Bit(i+1) | Data.Set_Bit(i+3));
					ra_atk[i] = (uint)(Data.Set_Bit(i-1)
						| Data.Set_Bit(i+1) | Data.Set_Bit(i+2) | Data.Set_Bit(i+3) | Data.Set_Bit(i+4));
					ehi_atk[i] = (uint)Data.Set_Bit(i+3);
					eni_atk[i] = (uint)(Data.Set_Bit(i-1)
						| Data.Set_Bit(i+1) | Data.Set_Bit(i+2) | Data.Set_Bit(i+3) | Data.Set_Bit(i+4));
				}
				else if(i>8)
				{
					hi_atk[i] = (uint)Data.Set_Bit(i-3);
					ni_atk[i] = (uint)(Data.Set_Bit(i-4)
						| Data.Set_Bit(i-3) | Data.Set_Bit(i-2) | Data.Set_Bit(i-1) | Data.Set_Bit(i+1));
					zo_atk[i] = (uint)(Data.Set_Bit(i-4)
						| Data.Set_Bit(i-2));
					ki_atk[i] = (uint)(Data.Set_Bit(i-3)
						| Data.Set_Bit(i-1) | Data.Set_Bit(i+1));
					ra_atk[i] = (uint)(Data.Set_Bit(i-4) | Data.Set_Bit(i-3)
						| Data.Set_Bit(i-2) | Data.Set_Bit(i-1) | Data.Set_Bit(i+1));
					ehi_atk[i] = 0;
					eni_atk[i] = (uint)(Data.Set_Bit(i-3)
						| Data.Set_Bit(i-1) | Data.Set_Bit(i+1));
				}
				else
				{
					hi_atk[i] = (uint)Data.Set_Bit(i-3);
					ni_atk[i] = (uint)(Data.Set_Bit(i-4)
						| Data.Set_Bit(i-3) | Data.Set_Bit(i-2) | Data.Set_Bit(i-1) | Data.Set_Bit(i+1)
						| Data.Set_Bit(i+3));
					zo_atk[i] = (uint)(Data.Set_Bit(i-4)
						| Data.Set_Bit(i-2) | Data.Set_Bit(i+2) | Data.Set_Bit(i+4));
					ki_atk[i] = (uint)(Data.Set_Bit(i-3)
						| Data.Set_Bit(i-1) | Data.Set_Bit(i+1) | Data.Set_Bit(i+3));
					ra_atk[i] = (uint)(Data.Set_Bit(i-4) | Data.Set_Bit(i-3) | Data.Set_Bit(i-2) | Data.Set_Bit(i-1)
						| Data.Set_Bit(i+1) | Data.Set_Bit(i+2) | Data.Set_Bit(i+3) | Data.Set_Bit(i+4));
					ehi_atk[i] = (uint)Data.Set_Bit(i+3);
					eni_atk[i] = (uint)(Data.Set_Bit(i-3) | Data.Set_Bit(i-1)
						| Data.Set_Bit(i+1) | Data.Set_Bit(i+2) | Data.Set_Bit(i+3) | Data.Set_Bit(i+4));
				}
			}
		}
	}
    /*設定函数*/
	public void init_board()
	{
		// Sets up the starting position and resets all game, log and evaluation state. It needs
		// init_hash_rand and Init_Trans_Pos_Table to have run already, because it reads piece_rand
		// and clears tpt.
		int i;

		for(i = 0; i < 11; i++){
			bb_board[i] = 0;
		}
		bb_board[1] = (uint)Data.Set_Bit(7);
		bb_board[2] = (uint)Data.Set_Bit(11);
		bb_board[3] = (uint)Data.Set_Bit(9);
		bb_board[4] = (uint)Data.Set_Bit(10);
		bb_board[6] = (uint)Data.Set_Bit(4);
		bb_board[7] = (uint)Data.Set_Bit(0);
		bb_board[8] = (uint)Data.Set_Bit(2);
		bb_board[9] = (uint)Data.Set_Bit(1);

		w_hand = 0;
		b_hand = 0;
		w_occ = 0;
		// Occupancy is rebuilt from the boards rather than written directly, so it stays
		// consistent with whatever placement was set above.
		for(i=0;i<=5;i++){
			w_occ = w_occ | bb_board[i];
		}
		b_occ = 0;
		for(i=6;i<11;i++){
			b_occ = b_occ | bb_board[i];
		}
		all_occ = w_occ | b_occ;
		turn = false;

		t_game[0]=0;
		t_game[1]=0;

		game_status = 0;
		end_status = 0; 
		t_limit = Data.MAX_TURN_TIME*Data.CLOCKS_PER_SEC;

		flag_3fold_rep = false;

		p_name[0] = "player1";
		p_name[1] = "player2";

		for(i = 0; i < Data.MAX_PLAY_LOG; i++){
			p_log[i] = 0;
		}
		log_current = 0;

		for(i = 0; i < Data.MAX_PLAY_LOG; i++){
			p_log_item[i] = "";
		}

		for(i = 0; i < Data.MAX_SEARCH_PLY; i++){
			move_list[i] = 0;
		}
		for(i = 0;i < Data.MAX_PLAY_LOG; i++){
			history[i] = 0;
			item_history[i]="\0";
			item_current[i]=0;
			item_count[i]=0;
		}
		h_current = 0;
		h_count = 0;

		max_ply=Data.MAX_SEARCH_PLY;
		max_qply=Data.MAX_QSEARCH_PLY;

		/*駒得：ライオンの点数は特殊*/
		SCORE = 0;
		AI_SCORE = 0;
		// Piece values: HI 100, ZO 200, KI 250, NI 300, and RA at INTMAX. The loop below copies
		// each value to the second player's matching index (i-5).
		piece_eval[0] = 0;
		piece_eval[1] = 100;
		piece_eval[2] = 200;
		piece_eval[3] = 250;
		piece_eval[5] = 300;
		piece_eval[4] = Data.INTMAX;
		for(i=6;i<11;i++){
			piece_eval[i] = piece_eval[i-5];
		}

		/*位置評価の初期化*/
		POS_SCORE = 0;
		for(i=0;i<11;i++){
			for(int j=0;j<Data.MAX_POSITION_NUM;j++){
				pos_eval[i,j] = 0;
			}
		}

		/*initial*/
		Data.init_rand((uint)new System.Random().Next());
		// Refills the noise table after reseeding Data's generator with a value from
		// System.Random. Evaluation noise therefore differs between runs.
		init_rand_table();

		rand_size = 100;

		// Leaves MAX_TRY_EVAL of headroom below INTMAX for win/loss scores. draw_eval 100 shifts
		// repetition scores above a plain loss in absearch and quiet_search.
		max_eval = Data.INTMAX - Data.MAX_TRY_EVAL;		 /*evalue最大値*/
		try_eval = 0;
		draw_eval = 100;

		/********************New Hash Key**********************/
		HASH_KEY = 0;

		// XORs the piece key for each starting placement above. With empty hands and the first
		// player to move, the result equals what Calc_HASH_KEY returns.
		HASH_KEY ^= piece_rand[1,7];
		HASH_KEY ^= piece_rand[2,11];
		HASH_KEY ^= piece_rand[3,9];
		HASH_KEY ^= piece_rand[4,10];
		HASH_KEY ^= piece_rand[6,4];
		HASH_KEY ^= piece_rand[7,0];
		HASH_KEY ^= piece_rand[8,2];
		HASH_KEY ^= piece_rand[9,1];

		HASH_VALUE = 0;
		for(i=0;i<Data.MAX_PLAY_LOG;i++){
			old_hash[i] = 0;
		}
		for(i=0;i<Data.MAX_PLAY_LOG/2;i++){
			fold_rep_hash[i] = 0;
		}
		rep_hash_count = 0;

		// Needs tpt already allocated by Init_Trans_Pos_Table.
		Clear_TPT();

		dbcmd=new Control(this);
	}


	 //乱数テーブルを初期化する
	public void init_rand_table(){
		// Buffers RAND_TABLE_SIZE values so Get_R_SCORE can draw noise cheaply. rand_count
		// restarts at the table's head.
		for(int i = 0; i < Data.RAND_TABLE_SIZE; i++) {
			rand_table[i] = Data.rand32();
		}
		rand_count = 0;
	}

    //get next random value
	public uint Get_Rand() {
		// Cycles through the table: after the last entry the index wraps to 0, so the same
		// sequence repeats every RAND_TABLE_SIZE calls.
		if(rand_count >= Data.RAND_TABLE_SIZE){
			rand_count = 0;
		}
		return rand_table[rand_count++];
	}

	/*任意時間に投了する*/
	internal int Resign_Game()
	{
		// Returns 1 without change when the game already has an end status. Otherwise it records a
		// resignation and returns 0.
		if(end_status != 0){
			return 1;
		}else{
			end_status = (int)End_Situation.TORYO;
			return 0;
		}
	}

	/*===========================================================
	$ 局面出力を行う関数と，対応する関数群 $
	===========================================================*/
	public void Print_Board()
	{
		uint bb_tmp = 0;
		uint tmp = 0;
		int col,row;

		Console.Write("  a   b   c  \n");
		CurBroadString+= "  a   b   c  \n";
	   
		Console.Write("+---+---+---+\n");
		CurBroadString += "+---+---+---+\n";

		// col takes the values 2, 5, 8, 11 (the last index of each row). The inner loop walks that
		// row from col down to col-2, so each line prints columns a, b, c as indexes 2, 1, 0.
		for(col=2;col<12;col=col+3){
			for(row=col;row>col-3&&row>=0;row--){
				Console.Write("|");
				CurBroadString += "|";
				if(((bb_tmp = (uint)Data.Set_Bit(row))
					& bb_board[1]) != 0){
					   Console.Write(Data.piece_name[1]);
					   CurBroadString += Data.piece_name[1];

				}else if(((bb_tmp = (uint)Data.Set_Bit(row)) & bb_board[5]) != 0){
					Console.Write(Data.piece_name[5]);
					CurBroadString += Data.piece_name[5];

				}else if(((bb_tmp = (uint)Data.Set_Bit(row)) & bb_board[3]) != 0){
					Console.Write(Data.piece_name[3]);
					CurBroadString += Data.piece_name[3];

				}else if(((bb_tmp = (uint)Data.Set_Bit(row)) & bb_board[2]) != 0){
					Console.Write(Data.piece_name[2]);
					CurBroadString += Data.piece_name[2];

				}else if(((bb_tmp = (uint)Data.Set_Bit(row)) & bb_board[4]) != 0){
					Console.Write(Data.piece_name[4]);
					CurBroadString += Data.piece_name[4];

				}else if(((bb_tmp = (uint)Data.Set_Bit(row)) & bb_board[6]) != 0){
					Console.Write(Data.piece_name[6]);
					CurBroadString += Data.piece_name[6];

				}else if(((bb_tmp = (uint)Data.Set_Bit(row)) & bb_board[10]) != 0){
					Console.Write(Data.piece_name[10]);
					CurBroadString += Data.piece_name[10];


				}else if(((bb_tmp = (uint)Data.Set_Bit(row)) & bb_board[8]) != 0){
					Console.Write(Data.piece_name[8]);
					CurBroadString += Data.piece_name[8];

				}else if(((bb_tmp = (uint)Data.Set_Bit(row)) & bb_board[7]) != 0){
					Console.Write(Data.piece_name[7]);
					CurBroadString += Data.piece_name[7];



				}else if(((bb_tmp = (uint)Data.Set_Bit(row)) & bb_board[9]) != 0){
					Console.Write(Data.piece_name[9]);
					CurBroadString += Data.piece_name[9];

				}else{
					Console.Write("   ");
					CurBroadString += "   ";
				}
			}
			Console.Write("|");
			CurBroadString += "|";
			int temp=0;
			//判断屏幕中显示的位置
			temp=(col+1)/3;
			switch(temp)
			{
			    case 1 :
				Console.Write(" 1");
					CurBroadString += "1";
					break;
			    case 2 : Console.Write(" 2");
					CurBroadString += "2"; 
					break;
			    case 3 : Console.Write(" 3"); 
					CurBroadString += "3"; 
					break;
			    case 4 : Console.Write(" 4"); 
					CurBroadString+="4"; 
					break;
			}

			Console.Write("\n");
			CurBroadString += "\n";

			Console.Write("+---+---+---+ \n");
			CurBroadString += "+---+---+---+ \n";
		}

		Console.Write("我的俘虏\n");
		CurBroadString += "我的俘虏\n";

		bb_tmp = w_hand;
		for(tmp = 1; tmp <6; tmp++, 
		bb_tmp =(uint) Data.R_sift(bb_tmp, 2)){
			// Keeps the low two bits of the remaining hand word, one piece type's count. Within
			// two bits, col & 10 tests the value-2 bit, so a count of 2 or 3 prints "*2" and a
			// count of 1 prints "*1".
			col = (int)(bb_tmp ^ Data.L_sift(Data.R_sift(bb_tmp, 2), 2));
			if((col & 10) != 0){
				Console.Write(Data.piece_name[tmp]);
				Console.Write("*2\n");

				  CurBroadString += Data.piece_name[tmp];
				  CurBroadString += "*2\n";
			}else if((col & 1) != 0){
				Console.Write(Data.piece_name[tmp]);
				Console.Write("*1\n");

					CurBroadString += Data.piece_name[tmp];
					CurBroadString += "*1\n";
			}
		}
		Console.Write("\n");
		CurBroadString += "\n";
		Console.Write("对方的俘虏\n");
		CurBroadString += "对方的俘虏\n";
		bb_tmp = b_hand;
		for(tmp = 1; tmp < 6; tmp++, 
			bb_tmp =(uint) Data.R_sift(bb_tmp, 2)){
			col = (int)(bb_tmp ^ Data.L_sift(Data.R_sift(bb_tmp, 2), 2));
			if((col & 10) != 0){
				Console.Write(Data.piece_name[tmp+5]);
				Console.Write("*2\n");

					CurBroadString += Data.piece_name[tmp+5];
					CurBroadString += "*2\n";

			}else if((col & 1) != 0){
				Console.Write(Data.piece_name[tmp+5]);
				Console.Write("*1\n");

					CurBroadString += Data.piece_name[tmp+5];
					CurBroadString += "*1\n";

			}
		}
		Console.Write("\n");
		CurBroadString += "\n";
	}

	/*
	探索した読み筋を表示する．
	先頭から最大4手まで表示
	*/
	public void Print_Move_List()
	{
		// Stops at four entries or at max_ply, whichever comes first.
		for(int i=0; i < max_ply && i < 4; i++){
			Console.Write(i + "庤栚: ");
			Print_Move(move_list[i]);
		}
	}
	
	/*指定の指し手を出力する関数*/
	public void Print_Move(uint c_move)
	{
		// Decodes the packed move fields: origin, destination, piece index and promotion flag.
		uint ipos=(uint)Data.GET_FROM(c_move);
		uint ipos_new=(uint)Data.GET_TO(c_move);
		uint  p_type=(uint)Data.GET_M_PIECE(c_move);
		uint pr_flag=(uint)Data.GET_PROMOTE(c_move);

		Console.Write(Data.position_name[ipos_new] + ":" + ipos_new);
		Console.Write(Data.piece_name[p_type]);
		// The origin is printed only when more than one piece of this type is on the board,
		// because otherwise the destination alone identifies the move.
		if(Data.count_1s(bb_board[p_type]) > 1)
		{
			Console.Write("(");
			if(ipos == Data.PUT_PIECE){
				Console.Write("俘虏棋");
			}else{
				Console.Write("棋盘位置:" + Data.position_name[ipos]);
			}
			Console.Write(")");
		}
		if(pr_flag != 0){
			Console.Write(" 惉");
		}
		Console.Write("\n");
	}

	/*===
		设置动作状态
	===*/
	/* 将操作设置为已完成状态 */
	public void setMoveOver(bool flag)
	{
		isMoveOver = flag;
	}
	/* 取得操作值状态 */
	public bool getMoveOver()
	{
		return isMoveOver;
	}

	/*===========================================================
	$ 文字で表現された指し手をint型に変換する $
	===========================================================*/
	public uint Convert_Move(char[] str)
	{
		// Parses text such as "b3b2HI": two pairs of column and row, then a piece code. It returns
		// the packed move, or 1 for malformed input. The caller's array is changed: the letters a,
		// b, c are rewritten as 3, 2, 1.
		uint ipos = 0;
		uint ipos_new = 0;
		uint ptype = 0;
		uint flag = 0;

		// Fewer than four characters is rejected. Exactly four also fails later, because the piece
		// code compared after index 4 is then empty.
		if(str.Length < 4) return 1;
		for(int i=0; i<4 ; i++){
			/* 列の文字を数字に置き換える */
			if(str[i] == 'a' )
			{
				str[i] = '3';
			}
			else if(str[i] == 'b' )
			{
				str[i] = '2';
			}
			else if(str[i] == 'c' )
			{
				str[i] = '1';
			}


			if(str[i] < '0' || str[i] > '9'){
				return 1;
			}
		}

		/*position default*/
		if (str[0] == '0') {
			/* パスを変なところに置いていないか */
			if (str[1] == '0') {
				ipos = (uint)Data.PUT_PIECE;
			} else {
				return 1;
			}
		} else {
			// Column digit d and row digit r map to (r-1)*3 + d-1. For example, "b3" becomes
			// '2','3', which gives (3-1)*3 + 1 = 7; "00" in the origin instead marks a drop.
			ipos = (uint) (((str[1] - 48) - 1) * 3 
			+ (str[0] - 48) - 1);
		}
		ipos_new = (uint) (((str[3] - 48) - 1) * 3 
			+ (str[2] - 48) - 1);

		/*p_type */
		string temp_str = new string(str);
		
		if (Get_Turn()) {
			if(temp_str.Substring(4) == "HI")
				ptype = 6;
			else if(temp_str.Substring(4) == "NI")
				ptype = 10;
			else if(temp_str.Substring(4) == "ZO")
				ptype = 7;
			else if(temp_str.Substring(4) == "KI")
				ptype = 8;
			else if(temp_str.Substring(4) == "RA")
				ptype = 9;
			else if(temp_str.Substring(4) == "hi")
				ptype = 6;
			else if(temp_str.Substring(4) == "ni")
				ptype = 10;
			else if(temp_str.Substring(4) == "zo")
				ptype = 7;
			else if(temp_str.Substring(4) == "ki")
				ptype = 8;
			else if(temp_str.Substring(4) == "ra")
				ptype = 9;
			else
				return 1;

			// The capture flag comes from the opponent occupying the destination. From the start
			// position, the first player's "b3b2HI" targets square 4, where board 6 has its HI, so
			// SET_CAP is added.
			if ((Get_Occ(0) & Data.Set_Bit((int)ipos_new)) != 0) {
				flag |= Data.SET_CAP(1);
			}
			// Typing NI for a piece that is still a HI at its origin is read as a promotion. The
			// move is encoded as the HI index plus the promote flag, as Gen_Move_To does.
			if (ptype>9 && (Data.Set_Bit((int)ipos ) & Get_Board(ptype-4)) != 0){
				flag |= Data.SET_PROMOTE(1);
				ptype -= 4;
			}
		}else {
			if(temp_str.Substring(4) == "HI") 
				ptype = 1;
			else if(temp_str.Substring(4) == "NI")
				ptype = 5;
			else if(temp_str.Substring(4) == "ZO")
				ptype = 2;
			else if(temp_str.Substring(4) == "KI")
				ptype = 3;
			else if(temp_str.Substring(4) == "RA")
				ptype = 4;
			else if(temp_str.Substring(4) == "hi")
				ptype = 1;
			else if(temp_str.Substring(4) == "ni")
				ptype = 5;
			else if(temp_str.Substring(4) == "zo")
				ptype = 2;
			else if(temp_str.Substring(4) == "ki")
				ptype = 3;
			else if(temp_str.Substring(4) == "ra")
				ptype = 4;
			else
				return 1;

			if ((Get_Occ(1) & Data.Set_Bit((int)ipos_new)) != 0) {
				flag |= Data.SET_CAP(1);
			}
			if (ptype > 4 && (Data.Set_Bit((int)ipos) & Get_Board(ptype-4)) != 0){
				flag |= Data.SET_PROMOTE(1);
				ptype -= 4;
			}
		}

	    flag |= ipos;
		flag |= Data.SET_TO(ipos_new);
		flag |= Data.SET_M_PIECE(ptype);
	/*位置・行き先・駒種をひとまとめに*/
		return flag;
	}

	/*===========================================================
	$ 指定された指し手で局面を動かす $
	$ 引数 c_move : 動かす指し手
	===========================================================*/
	//定義一手動作,引数為要進行動作的手
	public void MAKEMOVE(uint c_move) {
		// Chooses the side from turn, so a move must be applied while it is that side's turn.
		if(turn) v_MakeMove(c_move);
		else MakeMove(c_move);
	}
	
	// これ, 昔の後手側の手を進めるコマンド
	public void v_MakeMove(uint c_move) {
		// Applies a second-player move and flips turn to the first player. Removed pieces come
		// from the first player's boards, and SCORE falls where MakeMove would raise it.
		uint ipos = (uint)Data.GET_FROM(c_move);
		uint ipos_new = (uint)Data.GET_TO(c_move);
		uint p_type = (uint)Data.GET_M_PIECE(c_move);

		if(ipos == Data.PUT_PIECE){
			if(((int)p_type - 5)<0)
			{
				int num=10+(int)p_type-5;
				HASH_KEY ^= hand_rand[0,num,(int)Data.Get_Hand_Num(b_hand,
					(int)Data.hand_sift[p_type])];
			}
			else
				HASH_KEY ^= hand_rand[1,(int)p_type - 5,
				(int)Data.Get_Hand_Num(b_hand, (int)Data.hand_sift[p_type])];
			b_hand -= Data.add_hand[p_type];
			bb_board[p_type] |= (uint)Data.Set_Bit((int)ipos_new);
			b_occ |= (uint)Data.Set_Bit((int)ipos_new);
			POS_SCORE -= pos_eval[p_type, ipos_new];
			HASH_KEY ^= piece_rand[p_type, ipos_new];
		}else{
			uint bb1 = (uint)Data.Set_Bit((int)ipos);
			uint bb2 = (uint)Data.Set_Bit((int)ipos_new);
			uint promote = (uint)Data.GET_PROMOTE(c_move);
			uint capture = (uint)Data.GET_CAP(c_move);
			int i = 1;

			// Scans the first player's boards upward from 1 until one holds the destination
			// square. A captured NI (index 5) goes into hand as HI (index 1).
			if(capture != 0){
				while((bb2 & bb_board[i]) == 0) ++i;
				bb_board[i] ^= bb2;
				w_occ ^= bb2;
				if(i>4){
					SCORE -= piece_eval[i];
					POS_SCORE -= pos_eval[i, ipos_new];
					HASH_KEY ^= piece_rand[i, ipos_new];
					i-= 4;
					p_log[log_current] |= Data.SET_C_PROMOTE(1);
				}else{
					SCORE -= piece_eval[i];
					POS_SCORE -= pos_eval[i, ipos_new];
					HASH_KEY ^= piece_rand[i, ipos_new];
				}
				// A capture moves SCORE twice: once for the piece leaving the board, and again for
				// the form it takes in hand. Capturing a first-player NI lowers SCORE by 300 and
				// then by 100.
				SCORE -= piece_eval[i];

				b_hand += Data.add_hand[i];
				HASH_KEY ^= hand_rand[1,i,
					(int)Data.Get_Hand_Num(b_hand, (int)Data.hand_sift[i])];
				p_log[log_current] |= Data.SET_C_PIECE((uint)i);
			}
			// Promotion moves the piece from board p_type at the origin to board p_type+4 at the
			// destination. SCORE shifts by the value difference of the two forms.
			if(promote != 0){
				int j = (int)p_type+4;
				bb_board[j] |= bb2;
				bb_board[p_type] ^= bb1;
				b_occ ^= (bb1 | bb2);
				SCORE -= piece_eval[j];
				SCORE += piece_eval[p_type];
				POS_SCORE -= pos_eval[j, ipos_new] - pos_eval[p_type, ipos];
				HASH_KEY ^= piece_rand[p_type, ipos];
				HASH_KEY ^= piece_rand[j, ipos_new];
			}else{
				bb_board[p_type] ^= (bb1 | bb2);
				b_occ ^= (bb1 | bb2);
				POS_SCORE -= pos_eval[p_type, ipos_new] - pos_eval[p_type, ipos];
				HASH_KEY ^= piece_rand[p_type, ipos];
				HASH_KEY ^= piece_rand[p_type, ipos_new];
			}
		}
	
		p_log[log_current] |= c_move;

		all_occ = w_occ | b_occ;
		turn = false;
    	++log_current;
		HASH_KEY ^= turn_rand;
	}
	
	//古い動作コマンド,先手側の指し手を進める
	public void MakeMove(uint c_move)
	{
		// Applies a first-player move: hand drop or board move, optional capture, optional
		// promotion. It ORs the move and capture details into p_log[log_current], then advances
		// log_current and flips turn.
		uint ipos = (uint)Data.GET_FROM(c_move);
		uint ipos_new = (uint)Data.GET_TO(c_move);
		uint p_type = (uint)Data.GET_M_PIECE(c_move);

		if(ipos == Data.PUT_PIECE) //駒を置く
		{
			/*put a piece*/
			HASH_KEY ^= hand_rand[0, p_type,
				(int)Data.Get_Hand_Num(w_hand, (int)Data.hand_sift[p_type])];
			// The hand key at the old count was XOR-ed out just above, before the count drops.
			// That is the cumulative key scheme from Calc_HASH_KEY run in reverse.
			w_hand -= Data.add_hand[p_type];
			bb_board[p_type] |= (uint)Data.Set_Bit((int)ipos_new);
			w_occ |= (uint)Data.Set_Bit((int)ipos_new);

			POS_SCORE += pos_eval[p_type, ipos_new];
			HASH_KEY ^= piece_rand[p_type, ipos_new];

		}else{
			uint bb1 = (uint)Data.Set_Bit((int)ipos); //fromをビットボード化
			uint bb2 = (uint)Data.Set_Bit((int)ipos_new); //toをビットボード化
			uint promote = (uint)Data.GET_PROMOTE(c_move);
			uint capture = (uint)Data.GET_CAP(c_move);
			// The scan starts at 6 so only the second player's boards (6–10) are searched for the
			// captured piece, never the mover's own.
			int i = 6;

			if(capture != 0){    /*捕獲*/
				// ここで(bb_board[i] & bb2).. ループすると自分の配下の駒を拾ったりする
				while((bb2 & bb_board[i])==0) ++i;
				bb_board[i] ^= bb2;
				b_occ ^= bb2;
				// i>9 means a captured NI. It is removed as index 10, then turned into its HI form
				// (6) for the hand, and SET_C_PROMOTE is logged so the unmake can restore the NI.
				if(i>9){
					SCORE += piece_eval[i];
					POS_SCORE += pos_eval[i, ipos_new];
					HASH_KEY ^= piece_rand[i, ipos_new];
					i-= 4;
					p_log[log_current] |= Data.SET_C_PROMOTE(1);
				}else{
					SCORE += piece_eval[i];
					POS_SCORE += pos_eval[i, ipos_new];
					HASH_KEY ^= piece_rand[i, ipos_new];
				}
				SCORE += piece_eval[i];

				// The hand count goes up first; the key XOR-ed in next is at the new count.
				// SET_C_PIECE records the piece's hand form for the unmake.
				w_hand += Data.add_hand[i];
				HASH_KEY ^= hand_rand[0,(i-5),
					(int)Data.Get_Hand_Num(w_hand, (int)Data.hand_sift[i])];
				p_log[log_current] |= Data.SET_C_PIECE((uint)i);
			}
			// Promoting a first-player HI (1) places it on board 5. SCORE changes by +300 −100 =
			// +200.
			if(promote != 0){
				int j=(int)p_type+4;
				bb_board[j] |= bb2;
				bb_board[p_type] ^= bb1;
				w_occ ^= (bb1 | bb2); //先手occ
				SCORE += piece_eval[j];
				SCORE -= piece_eval[p_type];
				POS_SCORE += pos_eval[j, ipos_new] - pos_eval[p_type, ipos];
				HASH_KEY ^= piece_rand[p_type, ipos];
				HASH_KEY ^= piece_rand[j, ipos_new];
			}else{
				bb_board[p_type] ^= (bb1 | bb2);
				w_occ ^= (bb1 | bb2);
				POS_SCORE += pos_eval[p_type, ipos_new] - pos_eval[p_type, ipos];
				HASH_KEY ^= piece_rand[p_type, ipos];
				HASH_KEY ^= piece_rand[p_type, ipos_new];
			}
		}

		// OR-ing assumes the slot was zero. Capture bits may already have been OR-ed into it
		// above.
		p_log[log_current] |= c_move;

		all_occ = w_occ | b_occ;
		turn = true;
		// Every completed move toggles turn_rand once, which keeps the side to move part of the
		// key.
		HASH_KEY ^= turn_rand;
		++log_current;
	}

	/*======== Null MOVE 2010/11/15 追加 =========*/
	public void NullMove()
	{
		// Passes the turn without moving. Only turn and its key bit change, so calling it again
		// (or unNullMove) restores the position exactly.
		if(turn){
			turn = false;
			HASH_KEY ^= turn_rand;
		}else{
			turn = true;
			HASH_KEY ^= turn_rand;
		}
	}

	public void unNullMove()
	{
		if(turn){
			turn = false;
			HASH_KEY ^= turn_rand;
		}else{
			turn = true;
			HASH_KEY ^= turn_rand;
		}
	}

	/*要求条件，撤消一手之前的动作*/
	public void UNMAKEMOVE()
	{
	   // If it is now the second player's turn, the first player made the last move, so the first
	   // player's undo runs; the reverse holds for the other branch.
	   if(turn) unMakeMove() ;
	   else v_unMakeMove();
	}

    /*回到1步的相关动作代码*/
	public void unMakeMove()
	{
		// Pops the most recent log slot. The locals are named the other way round: ipos_new holds
		// the move's origin and ipos holds its destination.
		log_current--;
		uint ipos_new =(uint)Data.GET_FROM(p_log[log_current]);
		uint ipos = (uint)Data.GET_TO(p_log[log_current]);
		uint p_type = (uint)Data.GET_M_PIECE(p_log[log_current]);
		
		if(ipos_new == Data.PUT_PIECE) // 駒を置く
		{
			uint bb1;         /*put_piece*/

			bb1 = (uint)Data.Set_Bit((int)ipos);
			bb_board[p_type] ^= bb1;
			w_hand += Data.add_hand[p_type];
			// ここは配下なので5以下。先手側の打ち駒
			HASH_KEY ^= hand_rand[0, p_type, (int)Data.Get_Hand_Num(w_hand,(int)Data.hand_sift[p_type])];

			w_occ ^= bb1;

			POS_SCORE -= pos_eval[p_type, ipos];
			HASH_KEY ^= piece_rand[p_type, ipos];
		}else{
			uint bb1,bb2,i;
			bb1 = (uint)Data.Set_Bit((int)ipos);
			bb2 = (uint)Data.Set_Bit((int)ipos_new);

			// A promoted move is undone by taking the promoted piece off the destination and
			// putting the unpromoted piece back on the origin.
			if(Data.GET_PROMOTE(p_log[log_current]) != 0){
				int j = (int)p_type+4;
				bb_board[j] ^= bb1;
				bb_board[p_type] |= bb2;
				SCORE -= piece_eval[j];
				SCORE += piece_eval[p_type];

				POS_SCORE -= pos_eval[j, ipos];
				HASH_KEY ^= piece_rand[j, ipos];
			}else{
				bb_board[p_type] ^= (bb2 | bb1);
				POS_SCORE -= pos_eval[p_type, ipos];
				HASH_KEY ^= piece_rand[p_type, ipos];
			}

			POS_SCORE += pos_eval[p_type, ipos_new];
			HASH_KEY ^= piece_rand[p_type, ipos_new];

			// Toggles both squares in the first player's occupancy, which empties the destination
			// and refills the origin.
			w_occ ^= (bb2 | bb1);

			/*もし捕獲したらやりのこし*/
			if(Data.GET_CAP(p_log[log_current ])!=0){
				// The captured piece is logged in hand form. With C_PROMOTE it is restored as the
				// promoted form (+4), and SCORE is unwound by both the hand value and the board
				// value that MakeMove added.
				i = (uint)Data.GET_C_PIECE(p_log[log_current]);
				HASH_KEY ^= hand_rand[0, i-5,
					(int)Data.Get_Hand_Num(w_hand, (int)Data.hand_sift[i])];
				w_hand -= Data.add_hand[i];
				SCORE -= piece_eval[i];

				if(Data.GET_C_PROMOTE(p_log[log_current]) != 0){
					//もし成っていたのだったら成りの動き+=配下の場合4.
					i += 4;
				}
				SCORE -= piece_eval[i];

				POS_SCORE -= pos_eval[i, ipos];

				bb_board[i] |= bb1;
				
				HASH_KEY ^= piece_rand[i, ipos];

				b_occ |= bb1;
			}
		}
		all_occ = w_occ | b_occ;
		// Clears the slot so the next MakeMove can OR into it cleanly. turn returns to the first
		// player with its key bit toggled.
		p_log[log_current] = 0;
		turn = false;
		HASH_KEY ^= turn_rand;
	}
	/*古い動作コマンド ここまで*/
	
	/*新たな動作コマンド（後手）始まり*/
	public void v_unMakeMove()
	{
		// Mirror of unMakeMove for second-player moves. It pops the same log slot, and gives
		// pieces back to the first player's boards and occupancy when a capture is undone.
		log_current--;
		uint ipos_new = (uint)Data.GET_FROM(p_log[log_current]);
		uint ipos = (uint)Data.GET_TO(p_log[log_current]);
		uint p_type = (uint)Data.GET_M_PIECE(p_log[log_current]);
		
		if(ipos_new == Data.PUT_PIECE) // 駒を置く
		{
			uint bb1;         /*put_piece*/

			bb1 = (uint)Data.Set_Bit((int)ipos);
			bb_board[p_type] ^= bb1;
			b_hand += Data.add_hand[p_type];
			// cの場合は5より大きい後手の駒
			if(((int)p_type - 5) < 0)
			{
				int num = 10+(int)p_type-5;
				HASH_KEY ^= hand_rand[0,num,(int)Data.Get_Hand_Num(b_hand,
					(int)Data.hand_sift[p_type])];
			}
			else
				HASH_KEY ^= hand_rand[1, p_type-5,
				(int)Data.Get_Hand_Num(b_hand, (int)Data.hand_sift[p_type])];
			b_occ ^= bb1;

			POS_SCORE += pos_eval[p_type, ipos];
			HASH_KEY ^= piece_rand[p_type, ipos];
		}else{
			uint bb1,bb2,i;
			bb1 = (uint)Data.Set_Bit((int)ipos);
			bb2 = (uint)Data.Set_Bit((int)ipos_new);

			//cの場合、類のものが成ったときにこちらが通る
			if(Data.GET_PROMOTE(p_log[log_current]) != 0){
				//=各駒のp_typeのものを4足して。
				// 後手の成りの動作
				int j = (int)p_type + 4;
				bb_board[j] ^= bb1;
				//通常の動き
				bb_board[p_type] |= bb2;
				SCORE += piece_eval[j];
				SCORE -= piece_eval[p_type];
				POS_SCORE += pos_eval[j, ipos];
				HASH_KEY ^= piece_rand[j, ipos];
			}else{
				bb_board[p_type] ^= (bb2 | bb1);
				POS_SCORE += pos_eval[p_type, ipos];
				HASH_KEY ^= piece_rand[p_type, ipos];
			}

			POS_SCORE -= pos_eval[p_type, ipos_new];
			HASH_KEY ^= piece_rand[p_type, ipos_new];

			b_occ ^= (bb2 | bb1);

			/*もし捕獲したらやりのこし*/
			if(Data.GET_CAP(p_log[log_current]) != 0){
				// 後手側指し手
				i = (uint)Data.GET_C_PIECE(p_log[log_current]);
				HASH_KEY ^= hand_rand[1, i,
					(int)Data.Get_Hand_Num(b_hand, (int)Data.hand_sift[i])];
				b_hand -= Data.add_hand[i];
				SCORE += piece_eval[i];

				if(Data.GET_C_PROMOTE(p_log[log_current ]) != 0){
					i += 4;
				}
				SCORE += piece_eval[i];

				POS_SCORE += pos_eval[i, ipos];
				HASH_KEY ^= piece_rand[i, ipos];
				bb_board[i] |= bb1;
				w_occ |= bb1;
			}
		}
		all_occ = w_occ | b_occ;
		// As in unMakeMove, the slot is zeroed and the turn handed back, here to the second
		// player.
		p_log[log_current] = 0;
		turn = true;
		HASH_KEY ^= turn_rand;
	}
	/*新たな動作コマンド（後手）完了*/

	/*指し手をアイテムログ1つ分戸す。*/
	public bool Back()
	{
		// Undoes one step of history: the newest item entry at this log index if there is one,
		// otherwise the last move. It returns true when nothing could be undone (at the start, or
		// a malformed item entry) and false on success.
		if(p_log_item[log_current].Length==0)
		{
			if(log_current==0)
			{
				return true;
			}
			// Needs turn to still belong to the side after that move, because UNMAKEMOVE chooses
			// the side to undo from turn.
			UNMAKEMOVE();/* undo move */
		}else{
			/* undo item*/
			if(Delete_Item_Log()!=0)
			{
				return true;
			}
		}
		return false;
	}

	/*アイテムログを1つ削除する*/
	public int Delete_Item_Log()
	{
		string tmp;
		string Getdata;
		string Getdata_tmp = "";
		
		// Each call removes only the first comma-separated entry. The rest stays for later calls.
		if(p_log_item[log_current].Length == 0)
		{
			return 1;
		}
		else
		{
			Getdata_tmp=p_log_item[log_current];
			
			if(Getdata_tmp=="")
			{
				return 1;
			}
			uint ipos,ipiece;

			// Splits "first,rest" on the first comma; rest becomes empty when there is no comma.
			// For example, "null,swap" yields "null" now and leaves "swap".
			Getdata=Getdata_tmp.Split(',')[0];
			tmp=(Getdata_tmp.IndexOf(',') == -1) ? "" : Getdata_tmp.Substring((Getdata_tmp.IndexOf(',')+1));
			if(Getdata == "")return 1;
			string cmd=Getdata.Split(' ')[0];
			string datatmp=Getdata.Substring((Getdata.IndexOf(' ')+1));
			// A "get" entry has the form "get pos:piece …" with one more space after pos:piece;
			// without it the method returns 1. For example, "get 4:7 x" gives ipos 4 and ipiece 7
			// for unGet_Piece.
			if (cmd=="get")
			{
				string cmd_datatmp;
				if (datatmp.IndexOf(' ')== -1) return 1;
				cmd_datatmp = datatmp.Split(' ')[0];
				ipos=uint.Parse(cmd_datatmp.Split(':')[0]);
				if (cmd_datatmp.IndexOf(':')== -1) return 1;

				datatmp = cmd_datatmp.Substring(cmd_datatmp.IndexOf(':')+1);
				ipiece=uint.Parse(datatmp);
				unGet_Piece(ipos, ipiece);
			}else if (Getdata == "swap")
			{
				unChange_Hand();
			}else if(Getdata=="null")
			{
				unNullMove();
			}

			// The remaining entries are written back, so an empty string here lets Back fall
			// through to undoing a move next time.
			p_log_item[log_current] = tmp;
			return 0;
		}
	}

	/* 盤面に捕獲，消失など操作を行った時，いつ何をやったかを記録する */
	public int Write_Item_Log(char[] str)
	{
		int len = str.Length;

		for(int i=0;i<len;i++)
		{
			// Newline characters become '\0' characters inside the string rather than ending it,
			// so the length test below still counts them.
			if (str[i]=='\n') str[i]='\0';
		}
		// Rejects empty entries and entries of ITEM_LOG_LEN or more, returning 1 with nothing
		// logged.
		if (str.Length==0 || str.Length>=Data.ITEM_LOG_LEN)
		{
			return 1;
		}

		// 初始条件	p_log_item[log_current]は,空状態
		if(p_log_item[log_current].Length==0){
			p_log_item[log_current] = new string(str);
		}else{
			// New entries go in front, so Delete_Item_Log undoes them newest first. For example,
			// writing "null" onto "swap" gives "null,swap".
			p_log_item[log_current] = string.Format("{0},{1}", new string(str), p_log_item[log_current]);
		}
		return 0;
	}
	//先手、後手の駒を入れ替える
	public int unChange_Hand()
	{
		uint tmp=0;
		uint num=0;


		// First pass: for each hand field, XOR out its cumulative keys and take its value out of
		// SCORE, so both hands leave the key and the material balance before the swap.
		num = (uint)Data.IsHand_HI((int)w_hand);
		while(num != 0){
			HASH_KEY ^= hand_rand[0,1,num];
			SCORE -= piece_eval[1];
			num--;
		}
		num = (uint)Data.IsHand_ZO((int)w_hand);
		num >>= (int)Data.hand_sift[2];
		while(num != 0){
			HASH_KEY ^= hand_rand[0,2,num];
			SCORE -= piece_eval[2];
			num--;
		}
		num = (uint)Data.IsHand_KI((int)w_hand);
		num >>= (int)Data.hand_sift[3];
		while(num != 0){
			HASH_KEY ^= hand_rand[0,3,num];
			SCORE -= piece_eval[3];
			num--;
		}

		num = (uint)Data.IsHand_RA((int)w_hand);
		num >>= (int)Data.hand_sift[4];
		while(num != 0){
			HASH_KEY ^= hand_rand[0,4,num];
			SCORE -= piece_eval[4];
			num--;
		}

		num = (uint)Data.IsHand_HI((int)b_hand);
		while(num != 0){
			HASH_KEY ^= hand_rand[1,1,num];
			SCORE += piece_eval[6];
			num--;
		}

		num = (uint)Data.IsHand_ZO((int)b_hand);
		num >>= (int)Data.hand_sift[7];
		while(num != 0){
			HASH_KEY ^= hand_rand[1,2,num];
			SCORE += piece_eval[7];
			num--;
		}

		num =(uint) Data.IsHand_KI((int)b_hand);
		num >>= (int)Data.hand_sift[8];
		while(num != 0){
			HASH_KEY ^= hand_rand[1,3,num];
			SCORE += piece_eval[8];
			num--;
		}
		num =(uint) Data.IsHand_RA((int)b_hand);
		num >>= (int)Data.hand_sift[9];
		while(num != 0){
			HASH_KEY ^= hand_rand[1,4,num];
			SCORE += piece_eval[9];
			num--;
		}
		/*元に戻すｔえｍｐへ*/
		tmp = b_hand;
		// The two hands are exchanged between the passes. The second pass then adds keys and
		// values back for each hand under its new owner.
		b_hand = w_hand;
		w_hand = tmp;

		num = (uint)Data.IsHand_HI((int)w_hand);
		while(num != 0){
			HASH_KEY ^= hand_rand[0,1,num];
			SCORE += piece_eval[1];
			num--;
		}
		num = (uint)Data.IsHand_ZO((int)w_hand);
		num >>= (int)Data.hand_sift[2];
		while(num != 0){
			HASH_KEY ^= hand_rand[0,2,num];
			SCORE += piece_eval[2];
			num--;
		}
		num = (uint)Data.IsHand_KI((int)w_hand);
		num >>= (int)Data.hand_sift[3];
		while(num != 0){
			HASH_KEY ^= hand_rand[0,3,num];
			SCORE += piece_eval[3];
			num--;
		}
		num = (uint)Data.IsHand_RA((int)w_hand);
		num >>= (int)Data.hand_sift[4];
		while(num != 0){
			HASH_KEY ^= hand_rand[0,4,num];
			SCORE += piece_eval[4];
			num--;
		}
		num = (uint)Data.IsHand_HI((int)b_hand);
		while(num != 0){
			HASH_KEY ^= hand_rand[1,1,num];
			SCORE -= piece_eval[6];
			num--;
		}
		num = (uint)Data.IsHand_ZO((int)b_hand);
		num >>= (int)Data.hand_sift[7];
		while(num != 0){
			HASH_KEY ^= hand_rand[1,2,num];
			SCORE -= piece_eval[7];
			num--;
		}
		num = (uint)Data.IsHand_KI((int)b_hand);
		num >>= (int)Data.hand_sift[8];
		while(num != 0){
			HASH_KEY ^= hand_rand[1,3,num];
			SCORE -= piece_eval[8];
			num--;
		}
		num = (uint)Data.IsHand_RA((int)b_hand);
		num >>= (int)Data.hand_sift[9];
		while(num != 0){
			HASH_KEY ^= hand_rand[1,4,num];
			SCORE -= piece_eval[9];
			num--;
		}
		return 0;
	}

	/*持ち駒の場所を元に戻す*/
	public int unGet_Piece(uint ipos, uint piece)
	{
		uint bb1;
		bool flag = false;

		// Reverses a "get" item entry: a piece goes from hand back onto square ipos, and score and
		// hash are unwound. A promoted piece index is handled through its hand form and restored
		// as promoted.
		bb1 = (uint)Data.Set_Bit((int)ipos);

		// The piece index must belong to the side not to move: at most 5 while the second player
		// moves, at least 6 otherwise. A mismatch returns 1 and changes nothing.
		if(turn){
			if(piece > 5){
				return 1;
			}
			if(piece == 5){
				flag = true;
				piece -= 4;
			}
			HASH_KEY ^= hand_rand[0,piece,
				(int)Data.Get_Hand_Num(b_hand, (int)Data.hand_sift[piece])];
			w_hand -= Data.add_hand[piece];
			SCORE -= piece_eval[piece];
			if(flag){
				piece += 4;
			}
			SCORE -= piece_eval[piece];
			POS_SCORE -= pos_eval[piece, ipos];
			bb_board[piece] |= bb1;
			HASH_KEY ^= piece_rand[piece, ipos];
			w_occ |= bb1;
		}else{
			if(piece < 6){
				return 1;
			}
			if(piece >= 10){
				flag = true;
				piece -= 4;
			}
			HASH_KEY ^= hand_rand[0,piece-5,
				(int)Data.Get_Hand_Num(w_hand, (int)Data.hand_sift[piece])];
			w_hand -= Data.add_hand[piece];
			SCORE -= piece_eval[piece];
			if(flag){
				piece += 4;
			}
			SCORE -= piece_eval[piece];
			POS_SCORE -= pos_eval[piece, ipos];
			bb_board[piece] |= bb1;
			HASH_KEY ^= piece_rand[piece, ipos];
			b_occ |= bb1;
		}
		return 0;
	}
	
	// 相手のライオンのトライが成立しているかを判定する
	public bool Is_Try()
	{
		// Tests the player who just moved: their RA is on its goal row (0–2 for the first player,
		// 9–11 for the second) and no enemy piece reaches it.
		if(turn){
			return ((bb_board[4] & 0x00000007)!=0 
				&& Attacks_To(Data.pop_1st_bit(bb_board[4])) == 0);
		}else{
			return ((bb_board[9] & 0x00000e00)!=0
				&& v_Attacks_To(Data.pop_1st_bit(bb_board[9])) == 0);
		}
	}
	
	/*指定した深さ→深さidを指定し順次検討 深い方を検索*/
	public int ID_Search(float depth)
	{
		// Iterative deepening from depth 1 up to depth. Each pass repeats the full root search,
		// and the last completed pass's value is returned and stored in AI_SCORE.
		int ret=-Data.INTMAX;
		ulong current_node = 0;
		long passed=0, start_time=0, end_time=0;
		for(float d = 1; d <= depth; d++) {
			Console.Write("Now_depth = ");
			Console.Write(d + "\n");
			start_time = DateTime.Now.Ticks;
			ret = Root_absearch(d);
			end_time = DateTime.Now.Ticks;
			Print_Move(MOVE_CURRENT);
			// DateTime ticks are 100 ns, so dividing by 10000 adds whole milliseconds to passed.
			passed += (((end_time-start_time)/10000));

			current_node += node_num;

			Console.Write("偙偺怺偝偺扵嶕帪娫:" +
				((end_time-start_time)/(double)TimeSpan.TicksPerMillisecond/Data.CLOCKS_PER_SEC) + "昩\n");
			// Stops when the time left is no more than three times the time used so far. For
			// example, with t_limit 10000 and passed 2600, 7400 ≤ 7800 ends the loop.
			if(t_limit -passed <= passed*3) {
				Console.Write("time_up : searched_depth = ");
				Console.Write(d + "\n");
				break;
			}
			// A win or loss score found at this depth will not change with deeper search, so
			// deepening stops.
			if(ret >= (max_eval - Data.MAX_SEARCH_PLY)
					|| ret <= (-max_eval + Data.MAX_SEARCH_PLY)){
				break;
			}
		}
		Console.Write("斀暅怺壔僲乕僪悢:" + current_node + "\n");
		Console.Write("NPS : " + ((double)current_node / ((double)passed / Data.CLOCKS_PER_SEC)) + " nps\n");
		Console.Write("Final_value: " + ret + "\n");
		AI_SCORE = ret;

		return ret;
	}

	public int Root_absearch(float depth)
	{
		int val, max;
		uint legal_num, i, ply;
		uint return_value=0;
		// Resets node and hash statistics for this pass only. ID_Search sums node_num across
		// passes.
		node_num = 0;
		// Starts best below any real score so the first move searched always becomes the current
		// best.
		max = -Data.INTMAX - 1;
		val = Data.INTMAX;
		ply = 0;

		hash_hit = 0;
		hash_overwrite = 0;

		MOVE_CURRENT = 0;
		// The root moves go into pmove row 0. Children use rows 1 and up, so this list survives
		// the recursive calls.
		legal_num=(uint)GEN_LEGAL(ply);

		if(legal_num == 0){
			return -Data.INTMAX;
		}

		for(i = 0; i < legal_num; i++){
			uint move;
			move = pmove[ply,i];
			MAKEMOVE(move);//---------------------->指し手を進める
			// Negamax: the child's window (-INTMAX, -max) is the root window (max, INTMAX)
			// negated, so every improvement in max narrows the search of the remaining moves.
			int tmp = -absearch(depth-1.0f, ply+1, -val, -max, 1);
			Console.WriteLine("xxxxxxxxxxxxx" +tmp);
			UNMAKEMOVE();//--------------------->指し手を戻す
			// Only a strictly higher score replaces the best, so among equal scores the earliest
			// move in generation order is kept.
			if(tmp > max){
				max=tmp;
				return_value=move;
				move_list[ply] = move;
				Console.Write("撉傒嬝(峏怴): \n");
				Print_Move_List();
			}
		}
		// Publishes the best move, which stays 0 when no move beat the initial best.
		MOVE_CURRENT = return_value;
		Console.Write("昡壙抣 = " + max + "\n");
		Console.Write("僲乕僪悢:" + node_num + "\n");
		Console.Write("hash_hit = " + hash_hit + "\n");
		Console.Write("hash_ overwrite = " + hash_overwrite + "\n");
		Console.Write("僸僢僩棪:" + (double)hash_hit/(double)node_num + "\n");
		return max;
	}
	
	//負数を使ったgained-loss search
	public int absearch(float depth, uint ply, int alpha, int beta, int do_null)
	{
		uint legal_num, i;
		int val, org_alpha = alpha;
		uint move = 0;
		uint org_node = 0;

		// Negamax alpha-beta returning a score for the side to move. Order of checks: repetition,
		// null move, table probe, leaf, then move loop. Every MAKEMOVE is matched by an UNMAKEMOVE
		// so the shared state is restored on return.
		node_num++;

		/* 千日手チェック */
		if(Check_Foldrep()){
			// A repeated position scores above a plain loss by draw_eval. The ply term makes later
			// repetitions score a little higher for this side.
			return -max_eval + draw_eval + (int)ply;
		}

		/* Null Move Pruning */
		if( !Is_Try() && !Is_Checked() && (3<=ply && max_ply-ply>=2 ) && do_null==1)
		{
			// Null-move pruning is skipped for a move just made that already won by try, for a
			// side in check, for the first three plies, when fewer than two plies remain to
			// max_ply, and when the parent already passed (do_null 0).
			org_node = node_num;
			NullMove();
			
			
			// Searches with reduction 2 and a zero-width window at beta. If the side to move still
			// reaches beta after passing, a real move will too, and the node is cut.
			val = -absearch(depth-2, ply+1, -beta, -beta+1, 0);
			unNullMove();
			//failed high!
			if(val >= beta )
			{
				return val;
			}
		}
		/* Null Move Pruning ここまで */


		/* 置換表 */
		switch(Hash_Probe(alpha, beta, (int)depth, ply))
		{
			case 0:     //V_EXACT
				return HASH_VALUE;
			case 1:     //V_ALPHA
				// Bound entries are used only in zero-width windows (beta == alpha+1). In a full
				// window only exact entries end the node.
				if(beta == org_alpha + 1){
					return HASH_VALUE;
				}
				break;
			case 2:     //V_BETA
				if(beta == org_alpha + 1){
					return HASH_VALUE;
				}
				break;
			default:    //V_NONE
				break;
		}
		//置換表にこれらがない場合は以下の処理
		//残り深さ0以下なら, null windowでなければ静止探索
		
		/* 静止探索する場合 */
		if(depth <= 0){
			// Full-window leaves are extended by capture-only quiet_search. Zero-width leaves use
			// the static evaluation alone.
			if(beta != org_alpha + 1){
				return quiet_search(max_qply, (int)ply+1, alpha, beta);
			}else{
				return Get_R_SCORE();//通常の処理
			}
		}

		/*** 残り深さがまだある場合 ***/
		legal_num = (uint)GEN_LEGAL(ply);
		//深さ3以上であるばあいはソートする。
		if(depth >= 3)
		{
		   // Sorting costs one make/unmake per move, so it is done only at depth 3 or more.
		   Sort_Pmove(legal_num, (int)ply);
		}

		if(legal_num == 0){
			// No moves means the side to move has lost: by a try that stands, or by its RA being
			// gone. Adding ply makes quicker wins score higher at the root than slower ones.
			if(Is_Try()){ //トライされた場合
				return -max_eval + (int)ply - try_eval;
			}else{        //取られた場合
				return -max_eval + (int)ply;
			}
		}
				
		for(i = 0;i < legal_num;i++){
			move = pmove[ply, i];
			
			org_node = node_num; /* 置換表の深さ・タイプ別に使う */

			// The first four moves get the full window. Later moves get a zero-width probe and are
			// re-searched with the full window only if the probe beats alpha.
			if (i<=3) { /* full search */
				MAKEMOVE(move);
				val = -absearch(depth-1, ply+1, -beta, -alpha, do_null);
				UNMAKEMOVE();
			}
			else { /* null window */
				MAKEMOVE(move);
				val = -absearch(depth-1, ply+1, -alpha-1, -alpha, do_null);
				if(val > alpha){
					val = -absearch(depth-1, ply+1, -beta, -alpha, do_null);
				}
				UNMAKEMOVE();
			}

			// A beta cutoff stores a lower-bound entry (type 1) and returns at once, leaving later
			// moves unsearched.
			if(val >= beta){ /* 置換表登録 (↑) HASH_LOWER*/
			    Hash_Store((int)depth, 1, alpha, move, (node_num-org_node));
				return val;
			}
			if (val > alpha){ /* 最善値の更新 */
				alpha = val;
				move_list[ply] = move;
			}
		}
			
		// If no move raised alpha the result is only an upper bound (type 2); otherwise it is
		// stored as exact (type 0).
		if(!(alpha > org_alpha))
		{
			Hash_Store((int)depth, 2, alpha, move, (node_num-org_node));
		}else{
			Hash_Store((int)depth, 0, alpha, move, (node_num-org_node));
		}

		return alpha;
	}

	/*千日手になる場合に呼び出し*/
	public bool Check_Foldrep()
	{
		// Linear scan of the keys marked as repeated. Any match counts as a repetition, whatever
		// the position's place in the game.
		for(uint i=0;i<rep_hash_count;i++)
		{
			if(HASH_KEY == fold_rep_hash[i]){
				return true;
			}
		}
		return false;
	}

	/*手番側のライオンに王手がかかっているか*/
	public bool Is_Checked()
	{
		// Checks the side to move: when turn is true the second player's RA (board 9) is tested
		// against first-player attackers, otherwise the first player's RA against second-player
		// attackers.
		if(turn){
			return v_Attacks_To(Data.pop_1st_bit(bb_board[9])) != 0;
		}else{
			return Attacks_To(Data.pop_1st_bit(bb_board[4])) != 0;
		}
	}

	// 静止探索
	public int quiet_search(float depth, int ply, int alpha, int beta)
	{
		node_num++;
		// A missing RA means the side to move has already lost. This is tested first because the
		// generators below return 0 in that case.
		if(bb_board[4]==0 || bb_board[9]==0){
			return -max_eval + ply; //玉喰われ
		}else if(Check_Foldrep()){
			return -max_eval + draw_eval + ply; //千日手
		}else if(depth <= 0){
		    return Get_R_SCORE();   //評価値を返す
		}else{
			uint legal_num;
			int i;
			// Stand pat: the side to move may stop capturing, so the static score is a floor. A
			// score at or above beta cuts off at once.
			int val = Get_R_SCORE();
			int score;
			uint move;

			if(val >= beta){
				return val;
			}
			
			if(alpha > val){
					val = alpha;
			}

			// In check, every move is generated so escapes are not missed; otherwise only captures
			// are, which keeps this search small.
			if(Is_Checked()){
				/*王手されている場合は全合法手を生成する*/
				legal_num = (uint)GEN_LEGAL((uint)ply);
			}else{
				legal_num=(uint)GEN_CAP_LEGAL((uint)ply);
			}

			if(legal_num == 0) {
				return Get_R_SCORE();
			}

			Sort_Pmove(legal_num, ply);

			for(i=0; i < legal_num; i++){
				move = pmove[ply, i];

				MAKEMOVE(move);
				// MAKEMOVE handed the turn to the opponent. NullMove gives it back so Is_Checked
				// looks at the mover's own RA, and moves that leave it attacked are skipped.
				// unNullMove must come before UNMAKEMOVE, which picks the side to undo from turn.
				NullMove();

				if(Is_Checked()){//もし王手ならひとまずやめる
					unNullMove();
					UNMAKEMOVE();
				}else{        //そうじゃないのであれば静止探索
				    unNullMove();	
					// The child's window is (val, beta) negated. val has already been raised to at
					// least alpha, so the window narrows as captures improve it.
					score = -quiet_search(depth - 1, ply + 1, -beta, -val);
					UNMAKEMOVE();
					if(score > val){
						val = score;
					}
					if(val >= beta)
					{
						break;
					}
				}
			}

			return val;
		}
	}

	/*漸進的深化深さの指し手を指して、評価値が大きいものから順番に指し手を分類する*/
	public void Sort_Pmove(uint count, int ply)
	{
		uint i;
		uint j, k;
		int pscore;     /*評価値そのもの*/
		uint move;      /*指し手＊countと共に読み替えること*/

		// Scores each move by making it and evaluating from the opponent's side. A lower number is
		// better for the mover, so ascending order puts the best moves first. Each call also
		// consumes noise values from the random table.
		for(i = 0; i < count; i++){
			MAKEMOVE(pmove[ply, i]);
			data[i] = Get_R_SCORE();
			UNMAKEMOVE();
		}

		// Insertion sort on data, moving the pmove entries in step. Equal scores keep their
		// generated order, and a count of 0 or 1 leaves the row as it is.
		for(j = 1; j < count; j++){
			if(data[j - 1] > data[j]){
				pscore = data[j];
				move = pmove[ply, j];
				k = j;
				for(;;){
					data[k] = data[k - 1];
					pmove[ply, k] = pmove[ply, k - 1];
					k--;
					// Stops shifting at the front of the row, or once the element to the left is
					// no longer greater than the score being placed.
					if(!(k > 0 && data[k-1] > pscore))
					{
						break;
					}
				}
				data[k] = pscore;
				pmove[ply, k] = move;
			}
		}
	}
	
	/*千日手判定のための盤面ログを保存する*/
	public void Update_Hashlog()
	{
		int i;
		// Needs at least one move made, since it writes old_hash[log_current-1]. It is meant to
		// run right after a move has been applied.
		old_hash[log_current-1] = HASH_KEY;
		for(i = 0;i<log_current-1;i++){
			// Each earlier match appends another copy of the key, so a position seen three times
			// before adds it three times. fold_rep_hash has room for MAX_PLAY_LOG/2 entries.
			if(old_hash[i] == old_hash[log_current-1]){
				fold_rep_hash[rep_hash_count++] = HASH_KEY;
			}
		}
	}
	
	/*千日手復帰判定の為の盤面ログを削除する*/
	public void Recalc_Foldrep()
	{
		int i;

		// Clears the whole table and the count, so the rebuilt list holds only matches for the
		// current log length.
		for(i=0; i < Data.MAX_PLAY_LOG/2; i++){
			fold_rep_hash[i] = 0;
		}
		rep_hash_count = 0;

		// The rebuild after an undo scans the keys before log_current-1, as Update_Hashlog does.
		for(i=0;i+1<log_current;i++){
			if(old_hash[i] == old_hash[log_current-1]){
				fold_rep_hash[rep_hash_count++] = HASH_KEY;
			}
		}
	}

	public bool Get_Turn()
	{
		return turn;
	}

	//占有する駒の種別を計算する？
	public uint Get_Occ(uint type)
	{
		// 0 selects the first player's occupancy, 1 the second's, 2 both; any other value gives an
		// empty mask.
		switch(type ){
			case 0:
			   return w_occ;
			case 1:
			   return b_occ;
			case 2:
			   return all_occ;
			default:
			   return 0;
		}
	}

	public uint Get_Board(uint piece)
	{
		// Piece values above 11 return an empty board instead of indexing past the array.
		if(piece > 11){
			return 0;
		}else{
			return bb_board[piece];
		}
	}

	public int Get_Game_Status()
	{
		return game_status;
	}
    //ゲーム状態をチェックする
	public int Check_Game()
	{
		// Checked in priority order: repetition flag, a captured RA, a try that stands, then a
		// status already recorded, such as a resignation. The first three also write end_status;
		// each ending returns 1, and 0 means play continues.
		if(Get_FlagFoldRep()){
			if(turn){
				Console.Write("愭庤偵傛傞愮擔庤\n");
			}else{
				Console.Write("屻庤偵傛傞愮擔庤\n");
			}
			Console.Write("愮擔庤偵傛傞廔嬊丅廔嬊忬懺偵堏峴偟傑偡丅\n");
			end_status = (int)End_Situation.FOLDREP;//4
			return 1;
		}else if(bb_board[4]==0 || bb_board[9]==0){
			if(turn){
				Console.Write("愭庤偵傛傞儔僀僆儞偺曔妉\n");
			}else{
				Console.Write("屻庤偵傛傞儔僀僆儞偺曔妉\n");
			}
			Console.Write("曔妉偵傛傞廔嬊丅廔嬊忬懺偵堏峴偟傑偡丅\n");
			end_status = (int)End_Situation.CAPTURED;//3
			return 1;
		}else if(Is_Try()){
			if(turn){
				Console.Write("愭庤偵傛傞僩儔僀\n");
			}else{
				Console.Write("屻庤偵傛傞僩儔僀\n");
			}
			Console.Write("僩儔僀偵傛傞廔嬊丅廔嬊忬懺偵堏峴偟傑偡丅\n");
			end_status = (int)End_Situation.TRY;//2
			return 1;
		}else if(end_status != 0){
			if(end_status == (int)End_Situation.TORYO){
				Console.Write("偙偺僎乕儉偼搳椆偝傟偰偄傑偡丅\n");
			}else if(end_status == (int)End_Situation.FOLDREP){
				Console.Write("愮擔庤偱偙偺僎乕儉偼廔嬊偟偰偄傑偡\n");
			}else if(end_status == (int)End_Situation.CAPTURED){
				Console.Write("儔僀僆儞偺曔妉偱偙偺僎乕儉偼廔嬊偟偰偄傑偡\n");
			}else if(end_status == (int)End_Situation.TRY){
				Console.Write("僩儔僀偱偙偺僎乕儉偼廔嬊偟偰偄傑偡\n");
			}
			return 1;
		}else{
			return 0;
		}
	}

	public bool Get_FlagFoldRep()
	{
		return flag_3fold_rep;
	}

	public void Init_Node_Num()//節点数の初期化
	{
		node_num=0;
	}
	/*
	 * 探索する深さを取得する。
	 */
	public float Get_Ply()
	{
		return max_ply;
	}

	public int Get_R_SCORE()
	{
		// Static score for the side to move plus noise in [0, rand_size). For example, SCORE 200,
		// POS_SCORE 0 and noise 37 give 237 for the first player and -237 for the second.
		return turn
			? (int)(-SCORE - POS_SCORE - (Get_Rand() % rand_size))
			: (int)(SCORE + POS_SCORE + (Get_Rand() % rand_size));
	}

	public uint Get_MOVE_CURRENT()
	{
		return MOVE_CURRENT;
	}

	public int Get_AI_SCORE()
	{
		return AI_SCORE;
	}

	public void Add_Time(long passed)
	{
		// Adds elapsed time to the clock of the side whose turn it is; index 1 is the second
		// player.
		t_game[turn ? 1 : 0] += passed;
	}
	
	public long Get_Time()
	{
		return turn ? t_game[1] : t_game[0];
	}

	public void Change_FlagFoldRep(bool flag)
	{
		flag_3fold_rep = flag;
	}
	//探索における指し手を取得する
	public uint Get_Pmove(uint ply, uint count)
	{
		return pmove[ply,count];
	}

	//探索する深さの変更を行う
	public bool Change_Ply(float new_ply)
	{
		// Returns true to reject a depth above MAX_SEARCH_PLY, leaving max_ply unchanged. Smaller
		// values, including zero or negative ones, are accepted.
		if(new_ply > Data.MAX_SEARCH_PLY)
			return true;

		max_ply = new_ply;
		return false;
	}
	
	// 静止探索の深さを変更する
	public bool Change_Qply(float new_qply)
	{
		// Same rule for the quiescence depth: true rejects values above MAX_QSEARCH_PLY, and false
		// means max_qply was updated.
		if(new_qply > Data.MAX_QSEARCH_PLY)
			return true;

		max_qply = new_qply;
		return false;
	}
  }
}
