/*
 * Base component whose Start calls the virtual OnInitiate hook, with empty virtual AIStop and
 * AIReStart methods for subclasses to override.
 */
using UnityEngine;

public class DHAIEquipBase : MonoBehaviour
{
    private void Start()
    {
        this.OnInitiate();
    }

    protected virtual void OnInitiate()
    {
    }

    public virtual void AIStop()
    {
    }

    public virtual void AIReStart()
    {
    }

    private void Update()
    {
    }
}
