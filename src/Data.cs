/*
 * Holds the engine's shared constants, name tables, bit-packing helpers and a Mersenne Twister
 * random generator. A move packs from in bits 0-3, to in 4-7, moving piece in 8-11, promote at bit
 * 12, capture at 13, captured piece in 14-17 and its promote at 18; SET_ helpers shift into place
 * and GET_ helpers mask and shift back. A 64-bit record keeps a value in bits 0-15, a 14-bit move
 * from bit 16, depth at 30-34, turn at 35, fold-rep at 36-37, type at 38-39 and node at 40-44.
 * init_rand must run before rand32 or rand64, since it creates the rand_work state they share.
 */
namespace ShogiAI
{
public class rand_work_t 
{
	/// <summary>
	/// Starting count at RAND_N makes the first rand32 call regenerate the whole table before
	/// drawing.
	/// </summary>
	public int count = Data.RAND_N;
	/// <summary>
	/// Indexed by the low bit of y, so the twist constant in cnst[1] is mixed in only when that bit
	/// is 1.
	/// </summary>
	public uint[] cnst = new uint[2];
	public uint[] vec = new uint[Data.RAND_N];
}
public class Data
{
	public static int INTMAX = 32767;
    public static int INTMIN = -32767;
    public static int MAX_TRY_EVAL = 1000;
    public static int MAX_DRAW_EVAL = 3000;

    public static int MAX_PLAY_LOG = 256;
    public static int NOMAL_BUF_SIZE = 128;
    public static int MAX_PMOVE_NUM = 64;
    public static int MAX_SEARCH_PLY = 13;
    public static int MAX_QSEARCH_PLY = 110;
    public static int MAX_POSITION_NUM = 1200;
    public static int PUT_PIECE = 15;
    public static int MAX_MODE_NUM = 4;
    public static int MAX_NAME_LEN = 33;
    public static int NO_1_BIT = 33;

    public static int RAND_TABLE_SIZE = 100;
    public static int MAX_PIECE_HAND = 2;
    public static int RAND_N = 624;
    public static int MAX_TURN_TIME = 30;
    public static int ITEM_LOG_LEN = 64;
    public static int LOG2_TPT_SIZE = 18;
    /// <summary>
    /// Equals 2 to the power LOG2_TPT_SIZE: 2^18 = 262144.
    /// </summary>
    public static int TPT_SIZE = 262144;
    /// <summary>
    /// Matches the millisecond timestamps used for timing, so dividing by it yields seconds.
    /// </summary>
    public static int CLOCKS_PER_SEC = 1000;

	/// <summary>
	/// Index 0 is an empty square, 1-5 are one side's pieces and 6-10 the same pieces for the other
	/// side, marked with a leading v.
	/// </summary>
	public static string[] piece_name = {
		"   ", " 鸡", " 象", " 马", " 王", " 偵", "v鸡", "v象", "v马", "v王", "v偵" };

	private string[] s_piece_name = { "   ", "HI", "ZO", "KI", "RA", "NI", "HI", "ZO", "KI", "RA", "NI" };
	/// <summary>
	/// Hand counts are packed two bits per piece type: hand_sift gives the bit offset and add_hand
	/// the matching increment, e.g. index 3 shifts by 4 and adds 16, and Get_Hand_Num(hand, 4)
	/// reads (hand &gt;&gt; 4) &amp; 3.
	/// </summary>
	public static uint[] add_hand = { 1, 1, 4, 16, 64, 1, 1, 4, 16, 64, 1 };
	public static uint[] hand_sift = { 0, 0, 2, 4, 6, 0, 0, 2, 4, 6, 0 };
	string[] ai_setting_str = { "#AI_Name", "#Max_Ply", "#Max_Qply", "#Comment", "#Piece_Eval", "#Pos_Eval", "#Try_Eval", "#Rand_Size", "#Draw_Eval" };
	/// <summary>
	/// Twelve squares, three per row over four rows, in board index order.
	/// </summary>
	public static string[] position_name = { "c1", "b1", "a1", "c2", "b2", "a2", "c3", "b3", "a3", "c4", "b4", "a4" };
	public static string[] end_situation = { "%TYUDAN", "%TORYO", "%TRY", "%CAPTURED", "%FOLDREP" };
    /*
   * Pseudo-Random Number Generator (Mersenne Twister)
   *
   * init_rand(seed) : seed to initialize the random number table
   * rand32() : unsigned 32-bit Pseudo-Random Number
   * rand64() : unsigned 64-bit Pseudo-Random Number
   */
    public static uint RAND_M = 397;
    public static ulong MASK_U = 0x80000000;
    public static ulong MASK_L = 0x7fffffff;
    public static ulong MASK32 = 0xffffffff;
    public static rand_work_t rand_work;

	public static ulong Set_Bit(int x) {return (ulong)(1 << x);}
	public static ulong R_sift(ulong x, int n) { return x >> n; }
	public static ulong L_sift(ulong x, int n) {return x<<n; }
	/// <summary>
	/// Bit_Cut keeps the low n bits and RBit_Cut clears them, e.g. for 0b1011 and n = 2 they give
	/// 0b11 and 0b1000.
	/// </summary>
	public static ulong Bit_Cut(ulong x, int n) { return (x) & (Set_Bit(n) - 1); }
	public static ulong RBit_Cut(ulong x, int n) { return ((x) & (~(Set_Bit(n) - 1))); }
	public static int IsHand_HI(int x) { return ((x) & 0x3); }
	public static int IsHand_ZO(int x) { return ((x) & 0xc); }
	public static int IsHand_KI(int x) { return ((x) & 0x30); }
	public static int IsHand_RA(int x) { return ((x) & 0x40); }
    public static int From_Hand(int x) { return ((x) & 0x0f); }
	public static ulong GET_FROM(ulong x) { return x & 0x0f; }
	public static ulong GET_TO(ulong x) { return R_sift((x) & 0xf0, 4); }
	public static ulong GET_M_PIECE(ulong x) { return R_sift((x) & 0xf00, 8); }
	public static ulong GET_PROMOTE(ulong x) { return R_sift((x) & 0x1000, 12); }
	public static ulong GET_CAP(ulong x) { return R_sift((x) & 0x2000, 13); }
	public static ulong GET_C_PIECE(ulong x) { return R_sift((x) & 0x3c000, 14); }
	public static ulong GET_C_PROMOTE(ulong x) { return R_sift((x) & 0x40000, 18); }

	public static uint SET_TO(uint x) { return (x)<<4; }
	public static uint SET_M_PIECE(uint x) { return (x)<<8; }	
	public static uint SET_PROMOTE(uint x) { return (x)<<12; }
	public static uint SET_CAP(uint x) { return (x)<<13; }
	public static uint SET_C_PIECE(uint x) { return (x)<<14; }
	public static uint SET_C_PROMOTE(uint x) { return (x)<<18; }
	
	public static ulong GET_VALUE(ulong x) { return (x & 0x0000ffff); }
	public static ulong GET_MOVE(ulong x) { return (R_sift(x,16) & 0x00003fff); }
	public static ulong GET_DEPTH(ulong x) { return (R_sift(x,30) & 0x0000001f); }
	public static ulong GET_TURN(ulong x) { return (R_sift(x,35) & 0x00000001); }
	public static ulong GET_FOLD_REP(ulong x) { return (R_sift(x,36) & 0x00000003); }
	public static ulong GET_TYPE(ulong x) { return R_sift(x,38) & 0x00000003; }
	public static ulong GET_NODE(ulong x) { return (R_sift(x,40) & 0x0000001f); }

	public static ulong SET_MOVE(int x) { return (L_sift(((ulong)(x)),16)); }
	public static ulong SET_DEPTH(int x) { return (L_sift(((ulong)(x)),30)); }
	public static ulong SET_TURN(int x) { return (L_sift(((ulong)(x)),35)); }
	public static ulong SET_FOLD_REP(int x) { return (L_sift(((ulong)(x)),36)); }
	public static ulong SET_TYPE(int x) { return (L_sift(((ulong)(x)),38)); }
	public static ulong SET_NODE(int x) { return (L_sift(((ulong)(x)),40)); }

	public static ulong Get_Hand_Num(ulong hand, int x) { return (R_sift(hand,x) & 0x03); }
	/// <summary>
	/// Returns the index of the highest set bit, e.g. 0b100 shifts three times while i goes from -1
	/// to 2; zero gives NO_1_BIT.
	/// </summary>
	public static uint pop_1st_bit(uint bb) {
		if (bb == 0)
			return (uint)NO_1_BIT;
		int i;
		for (i = -1; bb != 0; bb >>= 1, i++);
		return (uint)i;
	}
	public static int count_1s(uint b) {
        int n;
		// Each pass clears the lowest set bit, so the pass count is the number of set bits, e.g.
		// 0b1010 takes two passes.
		for (n = 0; b != 0; b &= (b - 1), n++);
		return n;
	}
    public static void init_rand(uint u)
  {
  rand_work = new rand_work_t();
    rand_work.count = RAND_N;
    rand_work.cnst[0] = 0;
    rand_work.cnst[1] = 0x9908b0df;

    u = (uint)(u & MASK32);
    rand_work.vec[0] = u;

    for(int i = 1; i < RAND_N; i++){
      // Standard Mersenne Twister seeding; uint arithmetic wraps modulo 2^32, so the masking only
      // restates that.
      u = (uint)i + 1812433253 * (u ^ (u >> 30));
      u = (uint)(u & MASK32);
      rand_work.vec[i] = u;
    }
  }

  public static uint rand32()
  {
    uint y, x, a, b;

    // Once all 624 words are used, the table is rebuilt in three parts: the first 227 entries read
    // 397 ahead, the rest wrap back to the start, and the last word pairs with vec[0].
    if(rand_work.count == RAND_N){
      rand_work.count = 0;
      int i = 0;

      for(; i < RAND_N - RAND_M; i++){
      y = (uint)(rand_work.vec[i] & MASK_U);
        y |= (uint)(rand_work.vec[i + 1] & MASK_L);
        x = rand_work.vec[i + RAND_M];

        a = y >> 1;
        b = rand_work.cnst[y & 1];

        rand_work.vec[i] = x ^ a ^ b;
      }

      for(; i < RAND_N - 1; i++){
        y = (uint)(rand_work.vec[i] & MASK_U);
        y |= (uint)(rand_work.vec[i + 1] & MASK_L);
        x = rand_work.vec[i + RAND_M - RAND_N];

        a = y >> 1;
        b = rand_work.cnst[y & 1];
        rand_work.vec[i] = x ^ a ^ b;
      }

      y = (uint)(rand_work.vec[RAND_N - 1] & MASK_U);
      y |= (uint)(rand_work.vec[0] & MASK_L);
      // Index RAND_M - 1 is 396, the wrapped position 623 + 397 - 624.
      x = rand_work.vec[RAND_M-1];

      a = y >> 1;
      b = rand_work.cnst[y & 1];
      rand_work.vec[RAND_N - 1] = x ^ a ^ b;
    }

    // Tempering shifts and masks spread the state bits before the word is returned.
    y = rand_work.vec[rand_work.count++];
        y ^= y >> 11;
    y ^= (y << 7) & 0x9d2c5680;
    y ^= (y << 15) & 0xefc60000;
    y ^= y >> 18;

   return y;
 }
  public static ulong rand64()
 {
   ulong l, u;
   // The first draw becomes the high 32 bits and the second the low 32 bits.
   u = rand32();
   l = rand32();
   u <<= 32;
   return u | l;
 }
}
}
