/*
 * Adds nothing to Exception, so catchers tell it from a quit request by type alone.
 */
using System;

public class AppRestartRequestedException : Exception
{
}
