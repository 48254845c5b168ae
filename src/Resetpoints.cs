/*
 * In the editor, draws gizmo lines joining this object's descendant transforms in hierarchy order,
 * with a wire sphere at each point after the first, so the path shows in the scene view.
 */
using UnityEngine;
using System.Collections.Generic;


public class Resetpoints : MonoBehaviour {

	private Color rayColor = Color.white;



	private List <Transform> path;



	void  OnDrawGizmos (){

		
		
		Gizmos.color = rayColor;
			Transform[] pathTransforms = GetComponentsInChildren <Transform>()  ;
				path = new List<Transform>();
		
		foreach(Transform pathtransform in pathTransforms)
		{
			
			// GetComponentsInChildren includes this object's own transform, so it is skipped to
			// keep only the descendants as path points.
			if(pathtransform != transform)
			{
				path.Add(pathtransform);
				
				
			}
			
			
		}
		
		for (int j = 0; j < path.Count; j++)
		{
			
			Vector3 position = path[j].position;
			if (j > 0)
			{
				Vector3 prev = path[j-1].position;
				
				Gizmos.DrawLine(prev, position);
				Gizmos.DrawWireSphere(position,.6f);
			}
		}
	}
	
}
