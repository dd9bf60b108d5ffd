/*
 * Contract for a Tag-identified handler taking a command's string dictionary.
 */
using System.Collections.Generic;
using UnityEngine;

public interface IPreCommand
{
    string Tag { get; }

    void PreCommand(Dictionary<string, string> command);
}
