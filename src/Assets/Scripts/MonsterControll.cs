/*
 * Plays animation states on the attached Animator, cross-fading over 0.1 seconds. When re-enabled
 * with isDie set, it jumps straight to the end of Die.
 */
using UnityEngine;

public class MonsterControll : MonoBehaviour
{

    public Animator anim;
    public bool isDie;
    // Start is called before the first frame update
    private void Awake()
    {
        anim= GetComponent<Animator>();
    }
    void Start()

    {

    }

    void OnEnable()
    {
        if (isDie == true)
        {
            // Normalized time 1.0 shows Die's final pose without playing it again.
            anim.Play("Die", -1, 1.0f);
        }
    }

    // Update is called once per frame
    void Update()
    {

    }

    public void Die()
    {
        anim.CrossFade("Die", 0.1f, -1, 0.0f);
    }

    public void Yarare()
    {
        anim.CrossFade("Yarare", 0.1f, -1, 0.0f);
    }

    public void Eat()
    {
        anim.CrossFade("Eat", 0.1f, -1, 0.0f);
    }

    public void Idle()
    {
        anim.CrossFade("Idle", 0.1f, -1, 0.0f);
    }

}
