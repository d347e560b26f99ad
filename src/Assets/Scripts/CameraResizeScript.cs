/*
 * On Start, switches the assigned camera to orthographic projection with size 5 and a viewport
 * rect that covers the whole screen.
 */
using UnityEngine;

public class CameraResizeScript : MonoBehaviour
{
    public Camera m_OrthographicCamera;
    private float m_ViewPositionX;
    private float m_ViewPositionY;
    private float m_ViewWidth;
    private float m_ViewHeight;


    void Start()
    {

        // Viewport rect values are normalized from 0 to 1, so origin (0,0) with width and height 1
        // fills the screen.
        m_ViewPositionX = 0;
        m_ViewPositionY = 0;
        m_ViewWidth = 1;
        m_ViewHeight = 1;

        m_OrthographicCamera.enabled = true;

        if (m_OrthographicCamera)
        {
            m_OrthographicCamera.orthographic = true;
            m_OrthographicCamera.orthographicSize = 5;
            m_OrthographicCamera.rect = new Rect(m_ViewPositionX, m_ViewPositionY, m_ViewWidth, m_ViewHeight);
        }
    }
}
