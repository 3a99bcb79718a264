// 无参数回调
public delegate void ED_Void();
