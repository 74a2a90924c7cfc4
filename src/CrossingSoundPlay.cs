using UnityEngine;

/// <summary>
/// Crossing sound that changes in stages as the player's engine comes closer. _stage1Done to
/// _stage3Done are latches, so each stage plays only once per approach.
/// </summary>
public class CrossingSoundPlay : MonoBehaviour
{
    private GameObject _playerTrainEngine;
    private Vector3 _playerVec;
    private Vector3 _aiVec;
    public float _dist;
    public AudioSource _sound1_1;
    public AudioSource _sound1_2;
    public AudioSource _sound1_3;
    public AudioSource _sound1_4;
    int _stage1Done, _stage2Done, _stage3Done, _stage4Done;

    // Start is called before the first frame update
    void Start()
    {
        _playerTrainEngine = GameObject.FindWithTag("player_engine");
        _aiVec = this.transform.localPosition;
        _playerVec = _playerTrainEngine.transform.localPosition;
    }

    /// <summary>
    /// Uses world positions here, while Start read local positions.
    /// </summary>
    void LateUpdate()
    {
        _aiVec = this.transform.position;
        _playerVec = _playerTrainEngine.transform.position;
        Distance(_aiVec, _playerVec);

        // Beyond stage 1's range an approach is over, so the latches are cleared for the next one.
        if (_dist >= 445.0f)
        {
            _stage1Done = 0;
            _stage2Done = 0;
            _stage3Done = 0;
        }

        // Stage 1 starts within 445 units and stops for this approach once stage 2 sets
        // _stage1Done.
        if (_dist < 445.0f && _sound1_1.isPlaying == false && _stage1Done == 0)
        {
            _sound1_1.Play();
        }

        if (_dist < 145.0f && _sound1_2.isPlaying == false && _stage2Done == 0)
        {
            _stage1Done = 1;
            _sound1_1.Stop();
            _sound1_2.Play();
        }

        // Within 14 units the closest sound plays, and the fourth sound follows one second later.
        if (_dist < 14.0f && _sound1_3.isPlaying == false && _stage3Done == 0)
        {
            _stage3Done = 1;
            _stage2Done = 1;
            _sound1_2.Stop();
            _sound1_3.Play();
            Invoke("PlayKhadKhadSound1_4", 1.0f);  // To play 4th sound after 1 second
        }

        // Beyond 200 units the fourth sound loses 0.05 volume every frame. From 1.0 it goes silent
        // after about 20 frames and then stops.
        if (_dist > 200.0f && _sound1_4.isPlaying == true)
        {
            _sound1_4.volume -= 0.05f;
            if (_sound1_4.volume <= 0.0f)
            {
                _sound1_4.Stop();
            }
        }

        // Every crossing sound stops while this object's Rigidbody is not moving.
        if (this.GetComponent<Rigidbody>().velocity == Vector3.zero)
        {
            _sound1_1.Stop();
            _sound1_2.Stop();
            _sound1_3.Stop();
            _sound1_4.Stop();

            if (_sound1_4.isPlaying)
            {
                _sound1_4.Stop();
            }
        }
    }

    public void Distance(Vector3 a, Vector3 b)
    {
        Vector3 c = new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
        _dist = Mathf.Sqrt(c.x * c.x + c.y * c.y + c.z * c.z);
    }

    public void PlayKhadKhadSound1_4()
    {
        _stage3Done = 1;
        _sound1_4.volume = 1.0f;
        _sound1_4.Play();
    }
}
