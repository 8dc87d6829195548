using UnityEngine;

public class TestJump : MonoBehaviour
{
    Rigidbody miBody;
    public int PwSalto;
    // Use this for initialization
    void Awake()
    {
        miBody = this.GetComponent<Rigidbody>();
    }

    // Update is called once per frame
    void Update()
    {
        if (Input.GetKeyDown(KeyCode.A))
        {
            print("uso A");
            // Impulse along local up. PwSalto 0 gives no jump. This needs a Rigidbody here.
            miBody.AddForce(transform.up * PwSalto, ForceMode.Impulse);
        }
    }
}
