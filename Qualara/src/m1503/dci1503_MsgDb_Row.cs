/*
 * Defines a class with no fields, properties or methods.
 */
using Qualara.dciTarget.@file;

namespace Qualara.m1503
{
    public class dci1503_MsgDb_Row
    {
    }
}
