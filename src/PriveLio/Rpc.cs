/*
 * Executes reward commands sent as JSON by calling public static methods through reflection and
 * collecting their results. RunRpc deserializes a Packet, invokes each Reward of each Cmd through
 * Call in order, gathers every command's rewardid, passes those ids to the optional callback, and
 * returns the call results serialized as a JSON array.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
using System.Reflection;
using JsonFx.Json;

namespace PriveLio
{
    // Remote Procedure Call
    public static class Rpc
    {
        /// <summary>
        /// method is a type name and method name joined by the last dot; param holds the arguments
        /// passed to Invoke.
        /// </summary>
        public class Reward
        {
            public string method;
            public object[] param;
        }

        public class Cmd
        {
            public string rewardid;

            /// <summary>
            /// Reward명령 
            /// </summary>
            public Reward[] reward;
        }

        public class Packet
        {
            public string uuid;
            public Cmd[] commands;
        }

        static object Call(Reward reward)
        {
            // For "PriveLio.Coupon.GetItem", classPath becomes "PriveLio.Coupon" and methodName
            // "GetItem".
            int index = reward.method.LastIndexOf('.');
            string classPath = reward.method.Substring(0, index);
            string methodName = reward.method.Substring(index + 1);

            System.Type type = System.Type.GetType(classPath);
            // A type that is not found or lies outside this assembly logs an error and yields
            // null.
            if (type == null || type.Assembly != typeof(Rpc).Assembly)
            {
                Debug.LogError("Rpc.Call fail type not found : " + reward.method);
                return null;
            }
            MethodInfo methodInfo = type.GetMethod(methodName, BindingFlags.Public | BindingFlags.Static);
            if (methodInfo == null)
            {
                Debug.LogError("Rpc.Call fail methodInfo not found : " + reward.method);
                return null;
            }

            // Static call, so the target is null; a method returning void also yields null.
            return methodInfo.Invoke(null, reward.param);
        }

        /// <summary>
        /// protocol message handler 
        /// </summary>
        public static string RunRpc(string json, System.Action<List<string>> callback = null)
        {
            if (string.IsNullOrEmpty(json))
            {
                return null;
            }

            Packet packet = null;
            try
            {
                packet = JsonReader.Deserialize<Packet>(json);
            }
            catch (JsonDeserializationException e)
            {
                int lineNo;
                int colNo;
                e.GetLineAndColumn(json, out lineNo, out colNo);
                Debug.LogError("JsonDeserializationException : " + e.Message + "  on " + typeof(Packet).FullName + ".txt Line:" + lineNo + "  Col:" + colNo);
                return null;
            }

            PriveLio.Diagnostics.Debugger.Assert(packet != null);

            // One entry per reward, in call order, with null for failed lookups.
            List<object> retValues = new List<object>();
            List<string> ids = new List<string>();

            foreach (Cmd cmd in packet.commands)
            {
                foreach (Reward reward in cmd.reward)
                {
                    retValues.Add(Call(reward));
                }
                ids.Add(cmd.rewardid.ToString());
            }

            if (callback != null)
            {
                // The callback receives every rewardid before the results are serialized.
                callback(ids);
            }

            return JsonWriter.Serialize(retValues);
        }
    } // class
} // namespace PriveLio
