/*
 * Declares an empty page type that takes all of its behaviour from PageBase.
 */
using UnityEngine;

public class LPPage : PageBase
{
}
