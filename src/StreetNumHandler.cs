/*
 * Marker lists for each street, indexed by the assigners with a 1-based number minus one.
 */
using UnityEngine;

public class StreetNumHandler : MonoBehaviour
{
    public Transform[] street1Number;
    public Transform[] street2Number;
    public Transform[] street3Number;
    public Transform[] street4Number;
    public Transform[] street5Number;

}
