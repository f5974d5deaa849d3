using System;

namespace GarteRen.WF.Controls
{
    /// <summary>
    /// What a path of the explorer stands for.
    /// </summary>
    internal enum ExplorerItemTypes
    {
        None,
        Directory,
        Drive,
        Computer,
        Nework,
        NeworkComputer,
        Share,
        ShareFtp,
        RecycleBin,
        MediaDevice,
        UsbDevice
    }

    /// <summary>
    /// Where a path lies relative to the recycle bin folders of the drives: outside them
    /// (Default), a drive's "$Recycle.Bin" folder itself (Root), or inside the current user's
    /// folder of it (RecycleBinCurrentUser).
    /// </summary>
    internal enum RecycleBinCatalogs
    {
        Default,
        Root,
        RecycleBinCurrentUser
    }

    /// <summary>
    /// The keys of DragEventArgs.KeyState that choose an operation: Shift moves, Ctrl copies and
    /// Alt links.
    /// </summary>
    [Flags]
    internal enum DragEventKeyState
    {
        None = 0,
        LeftMouse = 1,
        RightMouse = 2,
        Shift = 4,
        Ctrl = 8,
        MiddleMouse = 16,
        Alt = 32
    }

    /// <summary>
    /// What the explorer does with a change that the detector has seen.
    /// </summary>
    internal enum ExplorerActions
    {
        None,
        RefreshDetails,
        RefreshRecycleBin,
        AddNodes,
        RemoveNodes,
        RenameNodes
    }

    /// <summary>
    /// A drive that came or went.
    /// </summary>
    internal enum DeviceEventType
    {
        Inserted,
        Removed
    }
}
