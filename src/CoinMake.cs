/*
 * Spawns a burst of coins at this object's position. Each coin's prefab is picked at random from a
 * pool that widens with level, and each is given a launch angle and rise height through its
 * CoinMove so the coins fan out.
 */
using UnityEngine;

public class CoinMake : MonoBehaviour,  ICoinMake
{
    public GeneralData Gd;

    private float angle = 90f;

#pragma warning disable IDE0044 // 読み取り専用フィールドにする
    [SerializeField]
    public GameObject coinPrefab01;
    [SerializeField]
    public GameObject coinPrefab02;
    [SerializeField]
    public GameObject coinPrefab03;
#pragma warning restore IDE0044 // 読み取り専用フィールドにする

    public void MakeCoin(int num, int level)
    {
        if (level >= 4)
        {
            level = 3;
        }
        for(int i = 0; i < num; i++)
        {
            // The int Random.Range excludes its max, so level 1 gives only prefab01, level 2 adds
            // prefab02, and level 3 (the clamp above) adds prefab03.
            int type = Random.Range(0, level);
            GameObject coin;
            if(type == 0)
            {
                coin = Instantiate(coinPrefab01, transform.position, Quaternion.identity);
            }else if(type == 1)
            {
                coin = Instantiate(coinPrefab02, transform.position, Quaternion.identity);
            }
            else
            {
                coin = Instantiate(coinPrefab03, transform.position, Quaternion.identity);
            }
            // Alternating sides spreads the fan around 90: i = 0, 1, 2, 3 give 90, 80, 110 and 60.
            if(i%2 == 0)
            {
                coin.GetComponent<CoinMove>().SetAngle(angle + (i * 10));
            }else
            {
                coin.GetComponent<CoinMove>().SetAngle(angle - (i * 10));
            }
            // Rise height is 0.0 to 1.4 in steps of 0.1.
            coin.GetComponent<CoinMove>().SetLength(Random.Range(0, 15) / 10f);
        }
    }
}
