/*
 * Serializable holder for the cunDang slot list, a count and the selected slot index cunDangNum.
 */
using System;
using System.Collections.Generic;
using LitJson;
using UnityEngine;

[Serializable]
public class Save {
    public List<Shuju> cunDang = new List<Shuju>();
    public int count;
    public int cunDangNum;
}
