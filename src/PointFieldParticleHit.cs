/*
 * When this object collides, it moves the spark to the contact point, shows it and hides itself.
 * If there are several contacts, the spark ends at the last one.
 */
using UnityEngine;

public class PointFieldParticleHit : MonoBehaviour
{
    public GameObject spark;
    void OnCollisionEnter(Collision collision)
    {
        foreach (ContactPoint contact in collision.contacts)
        {
            spark.transform.position = contact.point;
            spark.SetActive(true);
            gameObject.SetActive(false);
        }
    }
}
