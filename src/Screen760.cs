using UnityEngine;
using DG.Tweening;


public class Screen760 : MonoBehaviour
{
    public GameObject m_ImageObj;

    // Start is called before the first frame update
    void Start()
    {
        if(ApplicationController.onAspect34)
        {
            m_ImageObj.transform.localPosition = new Vector3(0.0f, 0.0f, 0.0f);
        }
    }

}
