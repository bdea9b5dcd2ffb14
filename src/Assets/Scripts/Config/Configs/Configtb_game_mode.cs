/*
 * Describes one row of the game-mode table, loaded and looked up by id through the shared config
 * base.
 */
using System;

[Serializable]
public class Configtb_game_modeLine
{
    public int id;
    public string name;
    public int guessProtect;		//挽回功能开关
    public int openRatio;		//开奖概率修饰
    public int potAdd;		//boss关自制彩池
    public int showPlayer;		//玩家信息显示开关
    public int rankEffect;

    /// <summary>
    /// Each flag is true only when its column holds exactly 1; 0, 2 or -1 all read as false.
    /// </summary>
    public bool isGuessProtect { get { return guessProtect == 1; } }
    public bool isOpenRatio { get { return openRatio == 1; } }
    public bool isPotAdd { get { return potAdd == 1; } }
    public bool isShowPlayer { get { return showPlayer == 1; } }
    public bool isRankEffect { get { return rankEffect == 1; } }
}

public class Configtb_game_mode : ConfigBase<Configtb_game_modeLine>{
    Configtb_game_mode()
		:base("id") {
    }
}
