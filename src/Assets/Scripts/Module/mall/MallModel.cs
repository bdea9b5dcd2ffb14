/*
 * Defines MiniTipsData, a plain holder with two public string fields, name and dec, and an empty
 * constructor.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using System.Security.Cryptography;
using DG.Tweening;
using protobuf;

public class MiniTipsData
{
    public string name;
    public string dec;
    public MiniTipsData()
    {
    }
}
