// 带一个 float 参数的回调
public delegate void ED_Void_F(float f);
