/*
 * Slides an object along local x by 10 units per physics step (minus 10 when move_type is 1),
 * pauses it for one second once its local x lies within ±10, then lets it carry on and destroys it
 * when its world x leaves ±10.
 */
using UnityEngine;

public class SoundTitleMove : MonoBehaviour {
  float speed = 10;
  public int move_type;
  float stop_time;
  int stop_flag;

  // Start is called before the first frame update
  void Start() {
    if(move_type == 1) {
      speed = speed * -1;
    }
    stop_flag = 0;
  }

  void FixedUpdate() {
    Vector3 v = transform.localPosition;
    if (stop_flag != 1) {
      v.x += speed;
      v.y = transform.localPosition.y;
      v.z = transform.localPosition.z;
    }
    else if ((Time.timeSinceLevelLoad - stop_time) >= 1.0f) {
      // A stop_flag of 2 resumes motion and keeps the pause from starting again.
      stop_flag = 2;
    }
    transform.localPosition = v;

    if(transform.position.x < -10.0 || transform.position.x > 10.0) {
      Destroy(gameObject);
    }
    if(-10.0 <= transform.localPosition.x && transform.localPosition.x <= 10.0 && stop_flag == 0) {
      stop_time = Time.timeSinceLevelLoad;
      stop_flag = 1;
    }
  }
}
