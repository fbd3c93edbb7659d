using System;

namespace ShogiAI
{
    /// <summary>
    /// 将棋AIエントリポイント
    /// </summary>
    public static class ShoGiAI
    {
        public static Model m;			//モデルクラス
        public static Control c;		//コントロールクラス
        /// <summary>
        /// AI初期化
        /// </summary>
        public static void initialize()
        {
            m = new Model();				//モデルインスタンス
            // The seed comes from a time-based Random, so each run differs.
            Data.init_rand((uint)new Random().Next());			//乱数初期化
            m.Init_Trans_Pos_Table();		//置換表初期化
            m.init_piece_atk();				//駒効き結果テーブル初期化
            m.init_hash_rand();				//ハッシュ用の乱数初期化
            m.init_board();					//盤面初期化
            // Created last so the controller receives a model whose tables and board are already
            // set up.
            c = new Control(m);				//コントロールインスタンス
        }
        public static bool isMoveOver = false;
    }

    /// <summary>
    /// AIの設定
    /// </summary>
    enum AI_setting
    {
        AI_NAME = 0,		//名前
        AI_MPLY,			//探索読み深さ
        AI_MQPLY,			//静止探索読み深さ
        AI_COMMENT,			//コメント
        AI_PIECE_EVAL,		//駒ごとの評価値
        AI_POS_EVAL,		//利き数評価値
        AI_TRY_EVAL,		//トライ数評価値
        AI_RAND_SIZE,		//ランダム要素の大きさ
        AI_DRAW_EVAL		//千日手を防ぐ要素の大きさ
    }

    /// <summary>
    /// ゲームの状態
    /// </summary>
    enum Game_Status
    {
        ADMIN = 0,			//設定モード
        STARTUP,			//ゲーム開始前
        GAME,				//ゲーム中
        END,				//終了
        HISTORY,			//コンピュータの指し手の履歴

        /// <summary>
        /// Count of states; keep it last.
        /// </summary>
        MAX_GANE_STATUS
    }

    /// <summary>
    /// エンド状態1
    /// </summary>
    public enum End_Situation
    {
        TYUDAN = 0,		//中断
        TORYO,			//投了
        TRY,			//トライ
        CAPTURED,		//王手放置による相手の勝ち
        FOLDREP,		//千日手
        /// <summary>
        /// Count of end reasons; keep it last.
        /// </summary>
        MAX_END_SITUATION

    }

    /// <summary>
    /// ハッシュ
    /// </summary>
    enum Hash_Value_Type
    {
        TRUE_VALUE = 0,		//厳密な値
        LOWER_VALUE,		//下限値
        UPPER_VALUE,		//上限値
        FAILED_VALUE		//無効
    }
    enum Piece_Info
    {
        /// <summary>
        /// Codes are arithmetic: adding ENEMY (5) to a piece gives its enemy code (KI 3 -&gt; EKI
        /// 8), and HI + PROMOTE gives NI (5). RA equals PROMOTE (4) and NI equals ENEMY (5), so
        /// renumbering breaks both rules.
        /// </summary>
        EMPTY = 0, HI = 1, ZO, KI, RA, PROMOTE = 4, NI, ENEMY = 5, EHI, EZO, EKI, ERA, ENI, MAX_PIECE_NUM
    }
    public struct trans_ptable
    {
       public ulong word1;
       public ulong word2;
    }
}
