/*
 * Holds one kick's parameters and can bend its direction by a random error. The full constructor
 * scales power by 1.5 and rates difficulty from the unscaled power, the absolute wind y and spin
 * magnitude / 30; for example, 10, -2 and 15 give 12.5.
 */
using UnityEngine;

[System.Serializable]
public class ShotInfo {
    public Vector3 initialPos;
    public Vector3 direction;
    public float power;

    public Vector3 spinDir;
    public Vector2 windDir;

    public float distanceToGoal;
    public float error;
    public float errorCap = 50f;

    public float errorx;
    public float errory;

    public float difficulty;
    public float flightTime;

    public ShotInfo(Vector3 iniPos, Vector3 dir, float pow, Vector3 spin, float dis,Vector2 wind)
    {
        initialPos = iniPos;
        direction = dir;
        power = pow * 1.5f;
        spinDir = spin;
        distanceToGoal = dis;
        windDir = wind;

        difficulty = pow + Mathf.Abs(wind.y) + (spin.magnitude / 30);
    }

    public ShotInfo(Vector3 dir)
    {
        direction = dir;
    }

    public void AdjustByError(float err)
    {
        error = err;
        // With err 0.2 and errorCap 50, errorx is a random angle up to ±10 degrees and errory one
        // from 0 to 10 degrees, never negative.
        errorx = (UnityEngine.Random.value * error) * errorCap * ((UnityEngine.Random.Range(0, 2) == 0) ? -1.0f : 1.0f);
        errory = (UnityEngine.Random.value * error) * errorCap;
        direction = Quaternion.Euler(errorx, errory, 0f) * direction;
    }
}
