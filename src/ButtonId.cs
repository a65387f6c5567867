/*
 * Holds a per-object string id plus three static integers shared by all.
 */
using UnityEngine;

public class ButtonId : MonoBehaviour
{
    public string id;
    public static int main;
    public static int next;
    public static int restart;
}
