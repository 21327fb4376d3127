/*
 * Declares an empty class with no members and no behavior.
 */
using UnityEngine;

public class AllEnum
{
 
}
