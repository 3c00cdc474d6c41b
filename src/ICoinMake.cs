/*
 * Declares one method, MakeCoin, taking two integers, num and level.
 */
using UnityEngine;

public interface ICoinMake
{
    void MakeCoin(int num, int level);
}
