/*
 * Internal delegate type taking one object state argument and returning nothing.
 */
using System;

namespace PrideFen.Core.Helpers
{
    delegate void TimerCallback(Object state);
}
