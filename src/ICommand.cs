using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// A handler matched to a script tag by Tag.
/// </summary>
public interface ICommand
{
    string Tag { get; }

    /// <summary>
    /// 既定のコマンド
    /// </summary>
    /// <param name="command">タグの付随する "Key=Value" 形式のコマンド</param>
    void Command(Dictionary<string, string> command);
}
