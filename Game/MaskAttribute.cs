using UnityEngine;

/// <summary>
/// Marks an enum field whose values are bits that combine.
/// </summary>
public class MaskAttribute : PropertyAttribute
{
}
