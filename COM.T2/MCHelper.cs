/*
 * Keeps one message subscriber per topic in a static dictionary that every method here shares.
 * InitMCSubscriber gets a subscriber from UcfContext, attaches the caller's handler, subscribes it
 * with the parameters SubscribeTopic builds, and caches it. Later calls for the same topic get the
 * cached instance back. GetPublishedMsg turns a received byte payload into a DataTable and logs
 * its first row. CancelTopic and CancelAllTopic cancel, dispose and remove entries, so a later
 * InitMCSubscriber call for that topic builds a fresh subscriber.
 */
using COM.Interface;
using COM.Model;
using HSUCF.Communication;
using System;
using System.Collections.Generic;
using System.Data;

namespace COM.T2
{
    public class MCHelper
    {
        /// <summary>
        /// Keyed by topic name; an entry is added only after Subscribe succeeds and is removed by
        /// CancelTopic or CancelAllTopic.
        /// </summary>
        static Dictionary<string, IMC2Subscriber> subscribers = new Dictionary<string, IMC2Subscriber>();

        public static IMC2Subscriber InitMCSubscriber(string topic, OnReceivedPubMsgEventHandler Recieved)
        {
            IMC2Subscriber mc = null;
            // For a topic that is already cached, the handler passed on this call is never
            // attached, so only the handler from the first call receives messages.
            if (!subscribers.ContainsKey(topic))
            {
                try
                {
                    mc = HSUCF.WPF.Core.UcfContext.GetSubscriber(topic, 30000);
                    mc.OnPublished += new OnReceivedPubMsgEventHandler(Recieved.Invoke);
                    // Subscribing before caching keeps a failed subscription out of the
                    // dictionary; SubscribeTopic rethrows MC2Exception into the catch below.
                    SubscribeTopic(mc, topic);
                    subscribers.Add(topic, mc);
                }
                catch (MC2Exception ex)
                {
                    // On MC2Exception the subscriber is disposed and the method returns null;
                    // other exception types propagate to the caller.
                    HSUCF.WPF.Core.UcfContext.LogError(ex.ToString());
                    if (mc != null)
                    {
                        mc.Dispose();
                        mc = null;
                    }
                }
            }
            else
            {
                mc = subscribers[topic];
            }
            return mc;
        }

        public static DataTable GetPublishedMsg(int subscribeID, byte[] data, SubscribeRecvData appendData)
        {
            // A null payload, or one of 20 bytes or fewer, returns null without unpacking; for
            // example, a 20-byte array gives null and a 21-byte array is unpacked.
            if (data == null || data.Length <= 20) return null;
            IT2UnPacker result = new T2UnPacker(data);
            if (result.IsEmpty) return null;

            DataTable msg = result.ToDataTable();
            // A null table or a table with no rows is only logged, and the same value is still
            // returned to the caller.
            if (msg == null || msg.Rows.Count < 1)
            {
                HSUCF.WPF.Core.UcfContext.LogInfo("推送信息为空");
            }
            else
            {
                System.Text.StringBuilder infosb = new System.Text.StringBuilder();
                infosb.Append("接收到推送消息：");
                int n = msg.Columns.Count;
                // Only the first row is logged, with its column values appended back to back and
                // no separator.
                DataRow r = msg.Rows[0];
                for (int i = 0; i < n; i++)
                {
                    infosb.Append(r[i].ToString());
                }
                HSUCF.WPF.Core.UcfContext.LogInfo(infosb.ToString());
            }
            return msg;
        }

        private static void SubscribeTopic(IMC2Subscriber mc, string topic)
        {
            using (MC2SubscribeParameter param = new MC2SubscribeParameter())
            {
                param.TopicName = topic;
                param.FromNow = true;  //从最新一条数据
                param.Replace = true;  //如果订阅主题时,是否主题消息队列里有旧的未发送数据
                param.SendInterval = 0;
                // These literals equal T2Data.EntrustStatusInfo and T2Data.MarketStatusChange; if
                // either side changes, the filter silently stops being applied.
                if (topic == "exchange.uft.report.fs.match" || //交易结果推送
                    topic == "exchange.uc.tradegoodsname.sync"  //交易商品状态推送
                    )
                    param.SetFilter("customerID", GlobalData.UserId);
                if (topic == "EXCH_TRADE_DISCONTINUOUS_NOTICE") //连续交易节信息
                    param.SetFilter("ysycustomerId", GlobalData.UserId);

                try
                {
                    // The unsigned literal is the timeout passed to Subscribe; 3000u is shorter
                    // than the 30000 used when creating the subscriber.
                    mc.Subscribe(param, 3000u);
                }
                catch (MC2Exception ex)
                {
                    HSUCF.WPF.Core.UcfContext.LogError(ex.ToString());
                    // The rethrow lets InitMCSubscriber dispose the subscriber and skip caching
                    // it.
                    throw;
                }
            }
        }

        public static void CancelAllTopic()
        {
            // Each subscriber is cancelled on its own: a failure is logged and the loop moves on,
            // and the finally block disposes it either way.
            foreach (KeyValuePair<string, IMC2Subscriber> sub in subscribers)
            {
                try
                {
                    sub.Value.CancelSubscribe(sub.Key);
                }
                catch (MC2Exception ex)
                {
                    HSUCF.WPF.Core.UcfContext.LogError(ex.ToString());
                }
                finally
                {
                    sub.Value.Dispose();
                }
            }
            // Clearing after the loop avoids changing the dictionary while it is being enumerated,
            // which would throw.
            subscribers.Clear();
        }
        public static void CancelTopic(string topicName)
        {
            IMC2Subscriber subscriber = null;
            if (subscribers.ContainsKey(topicName))
            {
                subscriber = subscribers[topicName];
                // The entry is removed before cancelling, so even if cancelling fails the topic
                // can be initialised again from scratch.
                subscribers.Remove(topicName);
            }
            else return;
            try
            {
                subscriber.CancelSubscribe(topicName);
            }
            catch (MC2Exception ex)
            {
                HSUCF.WPF.Core.UcfContext.LogError(ex.ToString());
            }
            finally
            {
                subscriber.Dispose();
            }
        }
    }
}
