using UnityEngine;

// HTTPレスポンス:基底
public class HttpResponseBase
{

}
