namespace UnityEngine { public class X {} }
