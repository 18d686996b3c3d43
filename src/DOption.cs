/*
 * Holds a text string and an array of Dialog components.
 */
using UnityEngine;

public class DOption
{
    public string Text;
    public Dialog[] DialogList;
}
