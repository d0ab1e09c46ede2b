/*
 * Keeps command messages in a first-in, first-out queue for a consumer to take in posting order.
 * The PostMessage overloads build a BrasaTecMessage from a command, register offset, count,
 * optional slave address or TCP address string, and data words, then enqueue it and return its ID
 * so the caller can match it later. ProcessMessage removes the oldest message, and Peek reads it
 * without removing it. Each message draws its ID from one Random shared by all instances.
 */
using System;
using System.Collections.Generic;

namespace BrasaTec.Messaging.Queue
{
    public class BrasaTecMessageQueue
    {
        Queue<BrasaTecMessage> _messages = new Queue<BrasaTecMessage>();
        public BrasaTecMessageQueue() 
        {
            this.Reset();
        }
        public void Reset()
        {
            _messages.Clear();
        }
        public int Count()
        { 
            return _messages.Count; 
        }

        /// <summary>
        /// The returned ID comes from Random.Next, so it is non-negative and does not follow
        /// posting order.
        /// </summary>
        public int PostMessage(MSG command, int offset, int count, List<Int16> data)
        {
            BrasaTecMessage qm = new BrasaTecMessage(command, offset, count, data);
            _messages.Enqueue(qm);
            return qm.ID;
        }
        /// <summary>
        /// Only the slave address is given here, so the message keeps the default TCP address.
        /// </summary>
        public int PostMessage(MSG command, int offset, int count, int address, List<Int16> data)
        {
            BrasaTecMessage qm = new BrasaTecMessage(command, offset, count, address, data);
            _messages.Enqueue(qm);
            return qm.ID;
        }
        /// <summary>
        /// The string becomes the TCP address, and the slave address falls back to 250.
        /// </summary>
        public int PostMessage(MSG command, int offset, int count, string address, List<Int16> data)
        {
            BrasaTecMessage qm = new BrasaTecMessage(command, offset, count, address, data);
            _messages.Enqueue(qm);
            return qm.ID;
        }
        public int PostMessage(MSG command, int offset, int count, int address, string tcp, List<Int16> data)
        {
            BrasaTecMessage qm = new BrasaTecMessage(command, offset, count, address, tcp, data);
            _messages.Enqueue(qm);
            return qm.ID;
        }
        /// <summary>
        /// The caller's instance is enqueued as it is, so later changes to it are visible to
        /// whoever dequeues it.
        /// </summary>
        public int PostMessage(BrasaTecMessage qm)
        {
            _messages.Enqueue(qm);
            return qm.ID;
        }
        /// <summary>
        /// Queue.Dequeue throws InvalidOperationException when the queue is empty, so check Count
        /// or Peek first.
        /// </summary>
        public BrasaTecMessage ProcessMessage()
        {
            BrasaTecMessage m = new BrasaTecMessage();
            m = _messages.Dequeue();
            return m;
        }
        /// <summary>
        /// Returns null on an empty queue and leaves the head message in place.
        /// </summary>
        public BrasaTecMessage Peek()
        {
            try
            {
                if (_messages.Count > 0)
                {
                    return _messages.Peek();
                }
            }
            catch { }
            return null;
        }
    }
    public class BrasaTecMessage
    {
        /// <summary>
        /// A single generator serves every message, and it is locked because Random is not
        /// thread-safe.
        /// </summary>
        static readonly Random _idSource = new Random();
        static int NextId()
        {
            lock (_idSource) { return _idSource.Next(); }
        }
        public int _id;
        public MSG _cmd;
        public int _offset;
        public int _count;
        public int _addr;
        public string _tcp_addr;
        /// <summary>
        /// Starts as an empty list, and constructors replace it only with a non-null argument, so
        /// Data is non-null unless the setter assigns null; a supplied list is kept by reference.
        /// </summary>
        public List<Int16> _data = new List<Int16>();
        public BrasaTecMessage() 
        {
            _id = NextId();
        }
        /// <summary>
        /// With no address given, the slave address defaults to 250 and the TCP address to a fixed
        /// default.
        /// </summary>
        public BrasaTecMessage(MSG cmd, int off, int count, List<Int16> d) 
        {
            _id = NextId();
            _addr = 250;
            _tcp_addr = "192.168.1.200";
            _cmd = cmd;
            _offset = off;
            _count = count;
            if (d != null) { _data = d; }
        }
        public BrasaTecMessage(MSG cmd, int off, int count, int address, List<Int16> d)
        {
            _id = NextId();
            _addr = address;
            _tcp_addr = "192.168.1.200";
            _cmd = cmd;
            _offset = off;
            _count = count;
            if (d != null) { _data = d; }
        }
        public BrasaTecMessage(MSG cmd, int off, int count, string address, List<Int16> d)
        {
            _id = NextId();
            _addr = 250;
            _tcp_addr = address;
            _cmd = cmd;
            _offset = off;
            _count = count;
            if (d != null) { _data = d; }
        }
        public BrasaTecMessage(MSG cmd, int off, int count, int address, string tcp, List<Int16> d)
        {
            _id = NextId();
            _addr = address;
            _tcp_addr = tcp;
            _cmd = cmd;
            _offset = off;
            _count = count;
            if (d != null) { _data = d; }
        }
        public MSG Command
        {
            get { return _cmd; }
            set { _cmd = value; }
        }
        public int Offset 
        { 
            get{ return _offset;} 
            set {_offset = value;}
        }
        public int Count
        {
            get { return _count; }
            set { _count = value; }
        }
        public List<Int16> Data
        {
            get { return _data; }
            set { _data = value; }
        }
        public int ID { get {return _id;} set {_id = value;}}
    }
}
