/*
 * Holds a FIFO queue of CMessage objects that other code fills through AppendMessage. RunMessages
 * empties it in batches, with one call per frame as its own comment intends. Both methods lock on
 * the queue instance itself. Each removal is a separate locked step, so appends can interleave
 * with draining.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

namespace DockingModule
{
    /// <summary>
    /// 消息队列
    /// </summary>
    public class MessageQueue
    {
        /// <summary>
        /// 消息队列
        /// </summary>
        public Queue<CMessage> m_dqMessageQueue = new Queue<CMessage>();

        /// <summary>
        /// 每帧处理的消息数量。
        /// </summary>
        private const int MAX_MSG_PER_FRAME = 1000;

        /// <summary>
        /// 向消息队列尾部添加消息。
        /// </summary>
        public void AppendMessage(CMessage pMsg)
        {
            lock (m_dqMessageQueue)
            {
                m_dqMessageQueue.Enqueue(pMsg);
            }
        }

        /// <summary>
        /// 根据每帧处理的消息数量来处理消息队列的消息。
        /// </summary>
        public void RunMessages()
        {
            int nMessageCount = 0;
            while (true)
            {
                bool bHasMessage = false;

                // The lock is taken and released for each message, not held for the whole loop, so
                // an AppendMessage call waits at most for one dequeue.
                lock (m_dqMessageQueue)
                {
                    if (m_dqMessageQueue.Count > 0)
                    {
                        m_dqMessageQueue.Dequeue();
                        bHasMessage = true;
                    }
                }

                if (!bHasMessage)
                    break;

                // The counter rises after each removal, so a call removes at most 1001 messages.
                // At the 1001st, 1000 < 1001 breaks the loop, and any remaining messages wait for
                // the next call.
                if (MAX_MSG_PER_FRAME < ++nMessageCount)
                    break;
            }
        }
    }
}
