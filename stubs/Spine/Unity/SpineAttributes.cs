// Stand-in for the Spine.Unity inspector attributes SpineAnimation and SpineEvent: they only mark string fields.
using System;

namespace Spine.Unity
{
    [AttributeUsage(AttributeTargets.Field)]
    public class SpineAnimation : Attribute
    {
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class SpineEvent : Attribute
    {
    }
}
