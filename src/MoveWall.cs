/*
 * Slides a wall between two local positions, alternating direction on each StartMovingWall call.
 * StartMovingWall picks the target and plays the Move animation forward or reversed. It also shows
 * the effects and starts the machine sound. Update then moves the wall in X and Z at wallSpeed. On
 * arrival it stops the sound and animation, hides the effects and, if the camera's
 * CameraWallMoverButtonPress is enabled, calls its PrepareToEnd. hasMoved ignores new calls until
 * the current move ends.
 */
using UnityEngine;

public class MoveWall : MonoBehaviour
{

  /// <summary>
  /// Only X and Z of these are used; Y is held at 0 while moving.
  /// </summary>
  public Vector3 StartDestination;
  public Vector3 EndDestination;

  /// <summary>
  /// Target of the current move, copied from StartDestination or EndDestination.
  /// </summary>
  Vector3 nextDestination;

  bool isMoving;
  /// <summary>
  /// True while idle; Start sets it so the first call is accepted.
  /// </summary>
  bool hasMoved;

  /// <summary>
  /// Units per second, since Update scales it by Time.deltaTime.
  /// </summary>
  float wallSpeed = 5f;

  Animation animationAnimation;

  public AnimationClip Move;

  /// <summary>
  /// Direction of the next move, flipped each time a move starts.
  /// </summary>
  public bool IsMovingForward = true;

  ParticleSystem[] particleSystems;
  MeshRenderer[] meshRenderers;

  // Use this for initialization
  void Start()
  {
    isMoving = false;
    hasMoved = true;

    animationAnimation = this.GetComponentInChildren<Animation>();
    animationAnimation.clip = Move;

    particleSystems = this.GetComponentsInChildren<ParticleSystem>();
    meshRenderers = this.GetComponentsInChildren<MeshRenderer>();
    // Effects stay hidden until a move starts.
    disableParticles();
  }

  // Update is called once per frame
  void Update()
  {
    if (this.isMoving)
    {
      // The target Y is 0, so a wall at another local height is pulled to 0 as it moves.
      transform.localPosition = Vector3.MoveTowards(transform.localPosition, new Vector3(nextDestination.x, 0f, nextDestination.z), wallSpeed * Time.deltaTime);


      // Exact float equality holds because MoveTowards returns the target itself once within one
      // step.
      if (transform.localPosition.x == this.nextDestination.x)
      {
        if (transform.localPosition.z == this.nextDestination.z)
        {
          isMoving = false;
          MachineSoundManager.Instance.StopMachineSound();
          MachineSoundManager.Instance.PlayMachineEndSound(this.transform.position);
          MachineSoundManager.Instance.PlayMachineHit(this.transform.position);
          hasMoved = true;
          disableParticles();
          animationAnimation.Stop();

          if (Camera.main.GetComponent<CameraWallMoverButtonPress>().enabled)
          {
            Camera.main.GetComponent<CameraWallMoverButtonPress>().PrepareToEnd();
          }



        }

      }
    }

  }

  public void StartMovingWall()
  {
    if (hasMoved)
    {
      hasMoved = false;
      isMoving = true;
      MachineSoundManager.Instance.PlayMachineSound(this.transform.position);

      // Parenting the sound manager's object to the wall makes the sound follow the wall's
      // position.
      MachineSoundManager.Instance.gameObject.transform.parent = this.transform;

      if (IsMovingForward)
      {

        this.nextDestination = this.EndDestination;
        animationAnimation["Move"].speed = 1f;
        IsMovingForward = false;
      }
      else
      {
        this.nextDestination = this.StartDestination;
        // Reverse playback starts at the clip's end so it runs back to the start.
        animationAnimation["Move"].speed = -1f;
        animationAnimation["Move"].time = animationAnimation["Move"].length;
        IsMovingForward = true;

      }
      enableParticles();
      animationAnimation.Play();
    }

  }

  /// <summary>
  /// Acts on every ParticleSystem and MeshRenderer found under this object at Start, this object
  /// included.
  /// </summary>
  void enableParticles()
  {
    foreach (ParticleSystem ps in particleSystems)
    {
      ps.GetComponentInChildren<ParticleSystem>();
      ps.enableEmission = true;
    }

    foreach (MeshRenderer mesh in meshRenderers)
    {
      mesh.GetComponentInChildren<MeshRenderer>();
      mesh.enabled = true;
    }
  }



  /// <summary>
  /// Counterpart of enableParticles, called at Start and on arrival.
  /// </summary>
  void disableParticles()
  {
    foreach (ParticleSystem ps in particleSystems)
    {
      ps.GetComponentInChildren<ParticleSystem>();
      ps.enableEmission = false;
    }
    foreach (MeshRenderer mesh in meshRenderers)
    {
      mesh.GetComponentInChildren<MeshRenderer>();
      mesh.enabled = false;
    }
  }

}
