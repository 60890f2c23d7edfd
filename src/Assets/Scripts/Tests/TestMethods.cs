/*
 * Declares an empty class with no members in the tests namespace.
 */
using Assets.Utils;
using Memory.DataManagers;
using Memory.Models;
using UnityEngine;

namespace Assets.Scripts.Tests
{
    public class TestMethods
    {
    }
}
