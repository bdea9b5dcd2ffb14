/*
 * Requests the mail list, mail details and attachments, and maintains the "MailNew" bubble. A
 * new-mail notice turns the bubble on. A mail-list reply updates the bubble only when bit 0 of
 * check_mask is set; that bit is consumed by the reply.
 */
using protobuf;
using UnityEngine;
using LitJson;

public class MailModel : Singleton<MailModel>
{
    //检查是否已获取邮件气泡逻辑
    public uint check_mask;

    public MailModel()
    {

    }

    #region ---sevice load---

    public void ReqData()
    {
        NetLayer.Send(new req_get_mail_list());
    }

    public void ReqMailDetail(string uid)
    {
        NetLayer.Send(new req_get_mail_detail() { nMailID = uid });
    }

    public void ReqGetAttach(string uid)
    {
        NetLayer.Send(new req_get_mail_items() { nMailID = uid });
    }

    #endregion ---sevice load---

    #region ---service back---
    static void Rec_new_mail_tips(rec_new_mail_tips rmo)
    {
        BubbleManager.SetBubble("MailNew", true, true);
    }

    static void Rec_get_mail_list(rec_get_mail_list rmo)
    {
        if (!ProtoBufUtil.CheckNcode(rmo.nCode, false))
            return;
        //如果在ReqMailBubble请求中
        if ((Singleton<MailModel>.Instance.check_mask & 1u) > 0)
        {
            // Setting and then toggling bit 0 always clears it: a mask of 3 becomes 3, then 2.
            // Other bits are kept.
            Singleton<MailModel>.Instance.check_mask |= 1u;
            Singleton<MailModel>.Instance.check_mask ^= 1u;
            bool bubble = false    ;
            // The bubble shows if any listed mail has nSta 0; an empty list turns it off.
            for (int i = 0; i < rmo.nMailList.Count; i++)
            {
                if (rmo.nMailList[i].nSta == 0)
                {
                    bubble = true;
                    break;
                }
            }
            BubbleManager.SetBubble("MailNew", bubble, true);
        }
        
    }
    #endregion --service back--
}
