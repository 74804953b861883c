// 替身：HSUCF.Communication 的 MC2 订阅者。订阅进程内 T2 后台替身的推送，按过滤条件把消息打包交给 OnPublished；
// 后台只推送成交主题，订阅其他主题抛出 MC2Exception
using System;
using System.Collections.Generic;
using System.Data;
using T2Server;

namespace HSUCF.Communication
{
    public class SubscribeRecvData
    {
    }

    public delegate void OnReceivedPubMsgEventHandler(int subscribeID, byte[] data, SubscribeRecvData appendData);

    public class MC2Exception : Exception
    {
        public MC2Exception(string message)
            : base(message)
        {
        }
    }

    public class MC2SubscribeParameter : IDisposable
    {
        internal readonly Dictionary<string, string> Filters = new Dictionary<string, string>();

        public string TopicName { get; set; }
        public bool FromNow { get; set; }
        public bool Replace { get; set; }
        public int SendInterval { get; set; }

        public void SetFilter(string fieldName, string value)
        {
            Filters[fieldName] = value;
        }

        public void Dispose()
        {
        }
    }

    public interface IMC2Subscriber : IDisposable
    {
        event OnReceivedPubMsgEventHandler OnPublished;
        int Subscribe(MC2SubscribeParameter param, uint timeout);
        void CancelSubscribe(string topicName);
    }

    internal class MC2Subscriber : IMC2Subscriber
    {
        private readonly T2ServerHost _server;
        private readonly Dictionary<string, Dictionary<string, string>> _topics = new Dictionary<string, Dictionary<string, string>>();
        private int _lastId;

        public event OnReceivedPubMsgEventHandler OnPublished;

        public MC2Subscriber(T2ServerHost server)
        {
            _server = server;
            _server.Published += Received;
        }

        public int Subscribe(MC2SubscribeParameter param, uint timeout)
        {
            if (param.TopicName != T2ServerHost.MatchTopic)
            {
                throw new MC2Exception("主题不存在：" + param.TopicName);
            }
            lock (_topics)
            {
                _topics[param.TopicName] = new Dictionary<string, string>(param.Filters);
            }
            return ++_lastId;
        }

        public void CancelSubscribe(string topicName)
        {
            lock (_topics)
            {
                _topics.Remove(topicName);
            }
        }

        public void Dispose()
        {
            _server.Published -= Received;
        }

        private void Received(string topic, DataTable msg)
        {
            Dictionary<string, string> filters;
            lock (_topics)
            {
                if (!_topics.TryGetValue(topic, out filters))
                {
                    return;
                }
            }
            foreach (KeyValuePair<string, string> f in filters)
            {
                if (!msg.Columns.Contains(f.Key) || Convert.ToString(msg.Rows[0][f.Key]) != f.Value)
                {
                    return;
                }
            }
            OnReceivedPubMsgEventHandler handler = OnPublished;
            if (handler != null)
            {
                handler(_lastId, T2Packer.Pack(msg), new SubscribeRecvData());
            }
        }
    }
}
