/*
 * On confirm, adds one to the help counter in Gd and loads scene 10.
 */
using UnityEngine;

public class HowTo01Script : MonoBehaviour {
  public GeneralData Gd;

  void Update () {
    if (Input.GetButtonDown("Jump") || Input.GetButtonDown("Fire3")) {
      Gd.gd_how_to_flag += 1;
      GeneralTool.MoveScene(10);
    }
  }
}
