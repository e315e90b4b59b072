using UnityEngine;

/// <summary>
/// Sits on the army prefab. CityData.endRound gives it the next point each round; the model walks
/// there a step each frame and is removed once endOfMoving is set.
/// </summary>
public class ArmyMovement : MonoBehaviour
{
    public bool endOfMoving;
    public float step = 0.2f;

    private Vector3 target;
    private bool moving;

    public void MoveTo(Vector3 position)
    {
        target = position;
        moving = true;
    }

    // Update is called once per frame
    void Update()
    {
        if (endOfMoving)
        {
            Destroy(gameObject);
        }
        else if (moving)
        {
            transform.position = Vector3.Lerp(transform.position, target, step);
        }
    }
}
