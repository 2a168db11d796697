using UnityEngine;
using System.Collections;

public class testProjection : MonoBehaviour
{
    public Transform Target;
    public float flightDuration;
    public float firingAngle = 45.0f;
    public float gravity = 8.0f;

    // Use this for initialization
    void Start()
    {
        StartCoroutine(SimulateProjectile());
    }

    // Update is called once per frame
    void Update()
    {

    }


    protected IEnumerator SimulateProjectile()
    {
        // Calculate the velocity needed to throw the object to the target at specified angle.
        float target_Distance = 2.0f;
        // Uses the range formula d = v²·sin(2θ)/g, so projectile_Velocity holds v². With d = 2, θ
        // = 45° and g = 8 it is 16, so v = 4.
        float projectile_Velocity = target_Distance / (Mathf.Sin(2 * firingAngle * Mathf.Deg2Rad) / gravity);

        // Extract the X  Y componenent of the velocity
        float Vx = Mathf.Sqrt(projectile_Velocity) * Mathf.Cos(firingAngle * Mathf.Deg2Rad); ;
        // For the numbers above, Vx and Vy are each about 2.83.
        float Vy = Mathf.Sqrt(projectile_Velocity) * Mathf.Sin(firingAngle * Mathf.Deg2Rad);

        float elapse_time = 0.0f;
        float fSpeed = 0.30f;
        while (elapse_time < flightDuration)
        {
            Debug.Log(Vy);
            transform.Translate(0, (Vy - (gravity * elapse_time)) * Time.deltaTime + fSpeed, -Vx * Time.deltaTime);
            // The extra lift is 0.30 on the first frame, 0.05 on the second, and 0 from then on.
            fSpeed -= 0.25f;
            if (fSpeed <= 0f)
                fSpeed = 0;
            elapse_time += Time.deltaTime;

            yield return null;
        }


        yield return null;
    }
}
