/*
 * An exception with no members of its own; its type alone is the signal.
 */
using System;

public class AppQuitRequestedException : Exception
{
}
