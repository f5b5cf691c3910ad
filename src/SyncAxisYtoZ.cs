/*
 * Each LateUpdate copies one position axis onto the other: z into y by default, or y into z when
 * reversed. LateUpdate runs after every Update, so the copy sees positions set earlier in the
 * frame.
 */
using UnityEngine;

public class SyncAxisYtoZ : MonoBehaviour {
    [SerializeField]
    private bool isSyncReversed = false;
    private Vector3 curPos;

    void LateUpdate () {
        SyncAxis();
    }

    void SyncAxis(){
        curPos = transform.position;
        if(!isSyncReversed){
            curPos.y = transform.position.z;
        }else{
            curPos.z = transform.position.y;
        }

        transform.position = curPos;
    }
}
