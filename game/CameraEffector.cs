/*
 * Changes the background colour of the first camera in Camera.allCameras and can restore the
 * colour read in Awake; CreateInstance attaches this to the GameObject named Camera.
 */
using UnityEngine;

public class CameraEffector : MonoBehaviour
{

	public static CameraEffector s_Inst;

	private static string CAM_ROOT_NODE_NAME = "Camera";

	private Color _BackGroundOrignalColor;

	CameraEffector()
	{
		s_Inst = this;

	}

	public static void CreateInstance()
	{
		if (null == s_Inst)
		{
			GameObject CamRoot = GameObject.Find(CAM_ROOT_NODE_NAME);
			CamRoot.AddComponent<CameraEffector>();
		}

	}
	public static void ReleaseInstance()
	{
		if (null != s_Inst)
		{
			// This destroys the whole GameObject the component sits on, not just the component.
			GameObject.Destroy(s_Inst.gameObject);
			s_Inst = null;
		}
	}

	

	void Awake()
	{
		_BackGroundOrignalColor =  Camera.allCameras[0].backgroundColor;
	}

	

	public void ChangeCameraBGColor(Color Col)
	{
		Camera.allCameras[0].backgroundColor = Col;

	}

	public void CameraBGColorRecover()
	{
		Camera.allCameras[0].backgroundColor =  _BackGroundOrignalColor;
	}
}
