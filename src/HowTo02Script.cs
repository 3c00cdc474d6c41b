/*
 * On confirm, bumps the same help counter in Gd and loads scene 1.
 */
using UnityEngine;

public class HowTo02Script : MonoBehaviour {
  public GeneralData Gd;

  void Update() {
    if (Input.GetButtonDown("Jump") || Input.GetButtonDown("Fire3")) {
      Gd.gd_how_to_flag += 1;
      GeneralTool.MoveScene(1);
    }
  }
}
