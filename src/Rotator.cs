// 旋转组件
using UnityEngine;

public class Rotator : MonoBehaviour
{
    public float pitchSpeed; // 绕x轴旋转速度
    public float yawSpeed; // 绕y轴旋转速度

    private Transform trans; // 自身变换组件

    public void Awake()
    {
        trans = transform;
    }

    public void Update()
    {
        // Speeds are degrees per second scaled by frame time and applied around the local axes;
        // roll is never changed.
        trans.Rotate(pitchSpeed * Time.deltaTime, yawSpeed * Time.deltaTime, 0f);
    }
}
