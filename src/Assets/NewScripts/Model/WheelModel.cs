/*
 * Sends the wheel, lucky box, drop, steal and destroy requests, and keeps the latest wheel and
 * lucky box replies on the singleton. Only the two info replies are stored, and the lucky box info
 * is stored only when its nCode passes. An opened box is appended to the stored wheel data, so the
 * wheel info reply must arrive before any box-open reply.
 */
using protobuf;

public class WheelModel : Singleton<WheelModel>
{
    public rec_open_turningtable wheelData;
    public rec_get_lukybox_inf lukyBoxData;
    //兑换
    public void exchange()
    {
        NetLayer.Send(new req_exchange_gold());
    }

    private static void Rec_open_turningtable(rec_open_turningtable data)
    {
        // Stored as is, without an nCode check.
        Singleton<WheelModel>.Instance.wheelData = data;
    }

    //转盘信息
    public void turnTableInfo()
    {
        NetLayer.Send(new protobuf.req_open_turningtable());
    }

    //转动
    public void turnTable()
    {
        NetLayer.Send(new protobuf.req_truning_table());
    }

    //宝箱信息
    public void getLuckBoxInfo()
    {
        NetLayer.Send(new protobuf.req_get_lukybox_inf());
    }

    private static void Rec_get_lukybox_inf(rec_get_lukybox_inf data)
    {
        if (ProtoBufUtil.CheckNcode(data.nCode))
        {
            Singleton<WheelModel>.Instance.lukyBoxData = data;
        }
    }

    //打开宝箱
    public void openLuckBox(int index)
    {
        NetLayer.Send(new protobuf.req_open_luky_box() { nIndex = index });
    }

    private static void Rec_open_luky_box(rec_open_luky_box data)
    {
        if (ProtoBufUtil.CheckNcode(data.nCode, false))
        {
            // Logs each successful box opening to the log server under id 3112.
            Driver.SendLogServer(3112, "转盘幸运宝箱开启次数");
            CLukyBoxInf lukyBoxInf = new CLukyBoxInf();
            lukyBoxInf.nBoxIndex = data.nIndex;
            lukyBoxInf.nBoxID = data.nID;
            // Needs wheelData from an earlier wheel info reply.
            Singleton<WheelModel>.Instance.wheelData.nBoxIndex.Add(lukyBoxInf);
        }
    }

    //掉落遭遇战
    public void dropOperation()
    {
        NetLayer.Send(new req_drop_operation());
    }

    //偷取工厂资源
    public void getStealTargetInfo()
    {
        NetLayer.Send(new req_get_steal_target_inf());
    }

    public void stealTarget(string uid)
    {
        NetLayer.Send(new req_steal_target() { nUID = uid });
    }
    //摧毁工厂
    public void getDestroyTargetInf(string uid = "")
    {
        NetLayer.Send(new req_get_destory_target_inf() { nUID = uid });
    }

    public void destroyFactory(string uid)
    {
        NetLayer.Send(new req_destory_factory() { nUID = uid });
    }
}
