/*
 * SetColorChange starts a coroutine that lowers a local blend value from 1 to 0 at four units per
 * second, about a quarter second, yielding once per frame.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using System.Collections.Generic;

public class ColorChange : MonoBehaviour {
    public Texture[] LUTTexture;
    
    void Start () {
    }

    void Update () {

    }

    /// <summary>
    /// カラー変更
    /// 特に変化なし
    /// </summary>
    public void SetColorChange(int a) {
        StartCoroutine(CoSetColorChange(a));
    }

    IEnumerator CoSetColorChange(int a) {
        float blend = 1.0f;
        while(blend > 0){
            blend -= Time.deltaTime * 4f;
            // Clamps the last step so blend ends exactly at 0 and the loop exits.
            if (blend < 0) {
                blend = 0;
            }
            yield return 0;
        }
    }
}
