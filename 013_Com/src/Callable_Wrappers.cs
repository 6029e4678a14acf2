/*
 * Declares delegate types for native callbacks. Each one takes a JNI environment pointer and a
 * class handle as native-sized integers, then zero to three int, long or nint arguments. Each
 * returns void, double, int, long or nint.
 */
using System;

/// <summary>
/// Each void delegate in this group takes one to three arguments after the two handles.
/// </summary>
internal delegate void _JniMarshal_PPI_V (nint jnienv, nint klass, int p0);
internal delegate void _JniMarshal_PPJI_V (nint jnienv, nint klass, long p0, int p1);
internal delegate void _JniMarshal_PPJ_V (nint jnienv, nint klass, long p0);
internal delegate void _JniMarshal_PPLI_V (nint jnienv, nint klass, nint p0, int p1);
internal delegate void _JniMarshal_PPLLI_V (nint jnienv, nint klass, nint p0, nint p1, int p2);
internal delegate void _JniMarshal_PPLLL_V (nint jnienv, nint klass, nint p0, nint p1, nint p2);
internal delegate void _JniMarshal_PPLL_V (nint jnienv, nint klass, nint p0, nint p1);
internal delegate void _JniMarshal_PPL_V (nint jnienv, nint klass, nint p0);
/// <summary>
/// These non-void delegates take only the two handles and differ only in return type.
/// </summary>
internal delegate double _JniMarshal_PP_D (nint jnienv, nint klass);
internal delegate int _JniMarshal_PP_I (nint jnienv, nint klass);
internal delegate long _JniMarshal_PP_J (nint jnienv, nint klass);
internal delegate nint _JniMarshal_PP_L (nint jnienv, nint klass);
internal delegate void _JniMarshal_PP_V (nint jnienv, nint klass);
