/*
 * Billboard polar element with no behaviour beyond its base class.
 */
using UnityEngine;

public class PolarSpinner : PolarElementBillboard {

}
