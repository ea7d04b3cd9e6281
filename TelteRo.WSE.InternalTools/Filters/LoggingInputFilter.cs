/*
 * WSE input filter that writes every incoming SOAP envelope to the trace and to a log file,
 * without making the request wait for the disk. ProcessMessage queues the envelope and starts
 * LogMessage on a thread-pool thread through an asynchronous delegate; FinishLogging closes that
 * delegate call. LogMessage empties the whole queue under a lock and traces each envelope, then
 * appends only the last one it took to the file. Once the file exceeds the size limit it is
 * renamed with a tick suffix, so the next append starts a new file.
 */
using System;
using System.IO;
using System.Diagnostics;
using System.Collections;
using System.Web.Services;
using System.Configuration;
using Microsoft.Web.Services2;
using Microsoft.Web.Services2.Security;
using Microsoft.Web.Services2.Messaging;
using TelteRo.WSE.InternalTools.Constants;
using TelteRo.WSE.InternalTools.Helpers;
using TelteRo.Util.Tracing;

namespace TelteRo.WSE.InternalTools.Filters
{
    public class LoggingInputFilter : SoapInputFilter
    {
        /// <summary>
        /// Limit in bytes, compared with FileInfo.Length. The file is renamed only when it is
        /// strictly larger, so a file of exactly 10000000 bytes keeps growing.
        /// </summary>
        private const int MAX_INPUTFILE_SIZE = 10000000;
        /// <summary>
        /// One queue per filter instance. The lock below is what orders the readers that drain it.
        /// </summary>
        private Queue m_LoggingQueue;
        /// <summary>
        /// Static, so LogMessage runs one call at a time across all instances of this filter, not
        /// just within one.
        /// </summary>
        private static object m_Lock = new object();

        public delegate void LogMessageDel();

        public LoggingInputFilter()
        {
            m_LoggingQueue = new Queue();
        }

        public override void ProcessMessage(SoapEnvelope envelope)
        {
            try
            {
                //Putting the items in the queue is not synced, since we should already be 
                //running in a Single Threaded environment when processing input filters.
                m_LoggingQueue.Enqueue(envelope);

                LogMessageDel del = new LogMessageDel(LogMessage);
                // Passing the delegate as state lets FinishLogging call EndInvoke on the same
                // object. Every message starts its own call, but one call may drain envelopes
                // queued for others.
                del.BeginInvoke(new AsyncCallback(FinishLogging), del);
            }
            catch (Exception e)
            {
                // Logging errors are only traced, so a failure here never stops the message from
                // being processed.
                TraceWrapper.TraceError(e.ToString());
            }
        }

        public void LogMessage()
        {
            lock (m_Lock)
            {
                SoapEnvelope env = null;
                 
                try
                {
                    // Loops until the queue is empty, so all envelopes queued before or during
                    // this call are traced, not just this call's own.
                    while (m_LoggingQueue.Count > 0)
                    {
                        env = (SoapEnvelope)m_LoggingQueue.Dequeue();

                        String envStr = env.OuterXml;
                        //remove line feed and carriage returns, so doesn't break Trace
                        envStr = envStr.Replace("\n", "");
                        envStr = envStr.Replace("\r", "");

                        TraceWrapper.TraceInfo("WebService Input: " + envStr);
                    }

                    // env stays null when an earlier call already drained the queue. In that case
                    // nothing is written to the file.
                    if (env != null)
                    {
                        // If the setting is missing, the file calls below throw, and the catch at
                        // the end traces the error.
                        String InputLoggingFile = ConfigurationSettings.AppSettings["TelteRo.WSE.InternalTools.InputLoggingFile"];

                        StreamWriter sw;
                        // UTC time on a 12-hour clock with an AM/PM marker, e.g. "03/07/2024
                        // 02:15:09.120 PM".
                        String timestamp = DateTime.UtcNow.ToString("MM/dd/yyyy hh:mm:ss.fff tt");
                        // Rotation keeps the old file under a new name. For example, "in.xml"
                        // becomes "in_<ticks>_.xml". The name must end in a four-character
                        // extension such as ".xml", because exactly four characters are cut off.
                        if (File.Exists(InputLoggingFile) &&
                            (new FileInfo(InputLoggingFile)).Length > MAX_INPUTFILE_SIZE)
                        {
                                                      //remove .xml
                            File.Move(InputLoggingFile, InputLoggingFile.Remove(InputLoggingFile.Length-4, 4) + "_" + DateTime.UtcNow.Ticks.ToString() + "_.xml");
                        }

                        // AppendText creates the file when it is absent, which happens right after
                        // a rotation.
                        sw = File.AppendText(InputLoggingFile);
                        string envStr = env.OuterXml;
                        //remove line feed and carriage returns, so doesn't break Trace
                        envStr = envStr.Replace("\n", "");
                        envStr = envStr.Replace("\r", "");

                        sw.WriteLine(timestamp + " : " + envStr);
                        sw.Close();
                    }
                }
                catch (Exception e)
                {
                    TraceWrapper.TraceError("ERROR!!! - " + e.ToString());
                }
            }
        }

        public void FinishLogging(IAsyncResult ar)
        {
            LogMessageDel del = (LogMessageDel)ar.AsyncState;

            // Completes the delegate call. LogMessage catches its own exceptions, so EndInvoke has
            // no error to rethrow from it.
            del.EndInvoke(ar);
        }
    }
}
