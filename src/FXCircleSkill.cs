/*
 * Spawns numPoints copies of pointPrefab, spaced evenly on an ellipse around this object's
 * position, in the XY plane when vertical is set and in the XZ plane otherwise.
 */
using UnityEngine;

public class FXCircleSkill : MonoBehaviour {

	public GameObject pointPrefab;
	public int numPoints = 10;
	public float radiusX, radiusY; 
	public Vector3 centerPos = new Vector3(0f,0f,32f);
	public bool vertical = true,isCircular;

    private Vector3 pointPos;
	void Start () 
    {
        centerPos = transform.position;
        if(isCircular)
        {
            radiusY = radiusX;
        }

        for (int i = 0; i < numPoints; i++) 
        {
            // Each point's fraction of a turn: with 10 points, i = 3 gives 0.3, or 108°. Because x
            // uses sine, point 0 lands on the second axis at distance radiusY.
            float fAngle = i*1f / numPoints;
            float rad = fAngle * Mathf.PI * 2;
            float x = Mathf.Sin(rad) * radiusX;
            float y = Mathf.Cos(rad) * radiusY;
            if(vertical)
            {
                pointPos= new Vector3(x,y) + centerPos;
            }
            else if(!vertical)
            {
                pointPos= new Vector3(x,0,y) + centerPos;
            }
            GameObject go = (GameObject)Instantiate(pointPrefab, 
                pointPos , Quaternion.Euler(0, i * (36), 0));
            go.SetActive(true);
        }   
	}

}
