/*
 * Game over and time up both call GeneralTool.MoveScene with 8.
 */
using UnityEngine;

//モードステータスクラス
public static class GameStatus
{
    //ゲームオーバを伝達するメソッド
    public static void GameOver()
    {
        GeneralTool.MoveScene(8);
    }

    public static void TimeEnd()
    {
        GeneralTool.MoveScene(8);
    }

}
