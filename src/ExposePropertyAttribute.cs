/*
 * Marks properties only; it carries no data of its own.
 */
using System;

[AttributeUsage(AttributeTargets.Property)]
public class ExposePropertyAttribute : Attribute {
    public ExposePropertyAttribute() { }
}
