using UnityEngine;
using FOX3api;

// HTTPリクエスト:基底
public class HttpRequestBase
{

}
