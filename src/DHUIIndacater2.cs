using UnityEngine;

/// <summary>
/// UI_Indecater2.
/// 메모  : 겔즈 상단에 패링구역 표시할때 쓰는것
/// </summary>
public class DHUIIndacater2 : DHIndicaterBase
{
    // 인디게이터 높이 값
    public float m_fHeight = 0.45f;

    // 초기화
    public override void SetAddPosition(Transform InTarget)
    {
        // Looks up the camera that renders the target's layer and the UI camera that renders this
        // object's layer.
        worldCam = NGUITools.FindCameraForLayer(InTarget.gameObject.layer);
        guiCam = NGUITools.FindCameraForLayer(gameObject.layer);
        m_Transform = transform;
        m_Transform.localScale = Vector3.one;
        m_Transform.localPosition = Vector3.zero;
    }

    // 업데이트 부분
    protected override void UpdateCame()
    {
        // With no target, the indicator stays where it was last placed.
        if (null == m_target)				// 타겟이 없으면 캔슬
        {
            return;
        }

        // 3D 뷰어와 2D 뷰어의 차원을 맞추기 위한 계산부분
        Vector3 pos = guiCam.ViewportToWorldPoint(worldCam.WorldToViewportPoint(m_target.transform.position));
        // z is zeroed so the indicator sits on the UI plane whatever depth the viewport conversion
        // gives back.
        pos.z = 0;
        // The offset is in UI world units and is added after projection, so it stays the same at
        // any distance from the camera.
        m_Transform.position = pos + new Vector3(0, m_fHeight, 0);
        
    }

    /// <summary>
    /// Runs in LateUpdate, so it follows the target after that frame's movement.
    /// </summary>
    void LateUpdate()
    {
        UpdateCame();
    }
}
