/*
 * Scrolls a label from right to left as a marquee. Each enable puts it at x 370 and records its
 * width. It then waits one second and moves it 150 units per second until x passes -(width + 370),
 * at which point it disables its parent.
 */
using UnityEngine;

public class WorldMessage : MonoBehaviour
{
    private UILabel label;
    private int length;
    private float loadTime;

    void OnEnable()
    {
        transform.gameObject.transform.localPosition = new Vector3(370, transform.gameObject.transform.localPosition.y, transform.gameObject.transform.localPosition.z);
        label = transform.gameObject.GetComponent<UILabel>();
        label.keepCrispWhenShrunk = UILabel.Crispness.OnDesktop;
        length = label.width;
        loadTime = 1;
    }

    void Start()
    {
    }

    void Update()
    {
        if (loadTime <= 0)
        {
            // For a 500-wide label the scroll stops at x -870, a trip of 1240 units that takes
            // about 8.3 seconds.
            if (transform.gameObject.transform.localPosition.x > -length - 370)
            {
                transform.gameObject.transform.localPosition = new Vector3(transform.gameObject.transform.localPosition.x - 150 * Time.deltaTime, transform.gameObject.transform.localPosition.y, transform.gameObject.transform.localPosition.z);
            }
            else
            {
                transform.parent.gameObject.SetActive(false);
            }
        }
        else
        {
            loadTime -= Time.deltaTime;
        }
    }
}
