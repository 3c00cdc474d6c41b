using UnityEngine;

public class LogoScript : MonoBehaviour {
  public GeneralData Gd;
  public PlayerDataBase Pdb;

  // Start is called before the first frame update
  void Start () {
    // Saved data is loaded into the shared assets once, at the logo scene, before any scene reads
    // them.
    GeneralTool.LoadData(Gd, Pdb);
  }
}
