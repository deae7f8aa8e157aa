using System;

namespace EvreTix.BLL
{
    /// <summary>
    /// 管理员业务类。本模块的页面只创建它，不调用它的成员。
    /// </summary>
    public class B_Admin
    {
    }
}
