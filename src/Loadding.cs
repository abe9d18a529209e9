/*
 * Animates a row of loading dots. Start places the children evenly on a horizontal line centred on
 * zero, then Update lifts and drops one child at a time, in turn. The whole object deactivates
 * itself in Start when the distribution ID is longer than six characters.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class Loadding : MonoBehaviour
{
    private float _minDistance = 48.9f;
    public float _upDistance = 20;
    public float _duration = 0.3f;
    private float _timer;
    private int _index;
    private Transform[] _childRects;
    private Vector3[] _childUpPos;
    private void Start()
    {
        if (YYGSDK.Instance.GAMEDISTRIBUTION_ID.Length > 6)
        {
            gameObject.SetActive(false);
        }
        _childRects = new RectTransform[transform.childCount];
        _childUpPos = new Vector3[transform.childCount];
        for (int i = 0; i < transform.childCount; i++)
        {
            _childRects[i] = transform.GetChild(i);
            // The spacing is _minDistance. With 3 children they sit at -48.9, 0 and 48.9. With 4,
            // the extra half step gives -73.35, -24.45, 24.45 and 73.35, so the row stays centred.
            if (transform.childCount % 2 == 1)
            {
                _childUpPos[i] = Vector3.right * (-(transform.childCount / 2 - i) * _minDistance);
            }
            else
            {
                _childUpPos[i] = Vector3.right * (-((transform.childCount / 2 - i) * _minDistance) + 0.5f * _minDistance);
            }
            _childRects[i].localPosition = _childUpPos[i];
        }
    }

    private void Update()
    {
        _timer += Time.deltaTime;
        // Each child's turn lasts 2 × _duration: it rises for the first half and falls for the
        // second. It is then snapped exactly to its rest position before the index advances,
        // wrapping to 0 after the last child. With the default 0.3 s, each hop takes 0.6 s.
        if (_timer >= _duration * 2)
        {
            _childRects[_index].localPosition = _childUpPos[_index];
            _index++;
            if (_index > transform.childCount - 1)
            {
                _index = 0;
            }
            _timer = 0;
        }
        else if (_timer >= _duration)
        {
            _childRects[_index].localPosition = Vector3.Lerp(_childUpPos[_index] + Vector3.up * _upDistance, _childUpPos[_index], (_timer - _duration) / _duration);
        }
        else
        {
            _childRects[_index].localPosition = Vector3.Lerp(_childUpPos[_index], _childUpPos[_index] + Vector3.up * _upDistance, _timer / _duration);
        }
    }
}
