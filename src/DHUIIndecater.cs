using UnityEngine;

/// <summary>
/// UI_Indecater.
/// 메모  : 캐릭터 머리위에 MP부족, 경험치 남음 팡 이펙트 나올때 사용
/// </summary>
public class DHUIIndecater : DHIndicaterBase
{
    // 초기화
    public override void SetAddPosition(Transform InTarget)
    {
        worldCam = NGUITools.FindCameraForLayer(InTarget.gameObject.layer);
        guiCam = NGUITools.FindCameraForLayer(gameObject.layer);
        // Sets the depth of the shared UI camera for that layer, which changes it for everything
        // else that camera draws.
        guiCam.depth = 0;
        m_Transform = transform;
        m_Transform.localScale = Vector3.one;
        m_Transform.localPosition = Vector3.zero;
    }

    // 업데이트 부분
    protected override void UpdateCame()
    {
        if (null == m_target)				// 타겟이 없으면 캔슬
        {
            return;
        }

        // 3D 뷰어와 2D 뷰어의 차원을 맞추기 위한 계산부분
        Vector3 pos = guiCam.ViewportToWorldPoint(worldCam.WorldToViewportPoint(m_target.transform.position));
        pos.z = 0;
        // The fixed 0.43 lift is in UI world units, where DHUIIndacater2 uses its inspector
        // setting m_fHeight.
        m_Transform.position = pos + new Vector3(0, 0.43f, 0);
        
    }

    void LateUpdate()
    {
        UpdateCame();
    }
}
