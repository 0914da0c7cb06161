/*
 * Static helpers around the shared Caramel instance: they manage delegate chains, decode and
 * encode XDR messages, regroup message arrays by a key field, poll for moderated strings once per
 * update, format log text, and drive UI pieces such as camera masks, lobby and stage switching,
 * dialogs, the loading indicator and reconnecting. The wrapping helpers capture their arguments in
 * lambda variables named __wrappedHandler, __wrappedTarget or __method. The removal helpers find a
 * wrapper by reading a field of that exact name on each delegate's target, so renaming those
 * parameters or locals stops removal from finding the wrappers. Every chain these helpers touch is
 * first read with GetInvocationList, so a chain must not be null when passed in; when a chain is
 * emptied, it is refilled with a Caramel default handler. Defining CARAMEL_LOG here keeps this
 * file's calls to the conditional LOG method.
 */
#define CARAMEL_LOG

using System;
using System.Collections;
using System.Reflection;
using System.Collections.Generic;
using System.Linq;
using System.IO;

using UnityEngine;

using XDR;

using Error = Caramel.Error;


/*
 Caramel Lite's Class Libraries
 */
public class CaramelBehaviour : MonoBehaviour {
    /// <summary>
    /// Cache for the dialog property; it is filled on first access from the scene or from a prefab.
    /// </summary>
    static YesNoDialog _dialog = null;
    static Action fy = null;
    
    
    /// <summary>
    /// Cache for the walkingBrown property; the waiting flag is derived from this object's active
    /// state.
    /// </summary>
    static Transform _walkingBrown = null;

    /// <summary>
    /// Read from Caramel.instance on every access rather than stored, so these helpers always act
    /// on the current instance.
    /// </summary>
    public static Caramel caramel {
        get { return Caramel.instance; }
    }

    public static CaramelController controller {
        get { return Caramel.instance.controller; }
    }

    #region handler utilty

    /// <summary>
    /// If Caramel.IsEmptyHandler reports the chain as empty, the chain is replaced outright.
    /// Otherwise the removal and re-add mean a delegate added only through this method appears once
    /// and moves to the end: with chain A,B, adding A gives B,A.
    /// </summary>
    public static void AddHandler(ref Caramel.Handler handler, Caramel.Handler newHandler) {
        if (Caramel.IsEmptyHandler(handler)) {
            handler = newHandler;
            return;
        }
        handler -= newHandler;
        handler += newHandler;
    }

    /// <summary>
    /// Same replace-or-move-to-end rule as the parameterless overload, for one-argument chains.
    /// </summary>
    public static void AddHandler<TArg>(ref Caramel.Handler<TArg> handler, Caramel.Handler<TArg> newHandler) {
        if (Caramel.IsEmptyHandler(handler)) {
            handler = newHandler;
            return;
        }
        handler -= newHandler;
        handler += newHandler;
    }

    /// <summary>
    /// Same replace-or-move-to-end rule, for two-argument chains.
    /// </summary>
    public static void AddHandler<TArg0, TArg1>(ref Caramel.Handler<TArg0, TArg1> handler, Caramel.Handler<TArg0, TArg1> newHandler) {
        if (Caramel.IsEmptyHandler(handler)) {
            handler = newHandler;
            return;
        }
        handler -= newHandler;
        handler += newHandler;
    }

    /// <summary>
    /// The wrapper checks caramel.error when it is invoked, not when it is registered. Removing by
    /// __wrappedHandler first means registering the same handler again with a different error
    /// replaces the old filter instead of stacking a second one.
    /// </summary>
    public static void ErrorHandler(ref Caramel.Handler handler, Caramel.Handler __wrappedHandler, Caramel.Error e) {
        RemoveHandler(ref handler, __wrappedHandler);
        handler += () => {
            if (caramel.error == e) __wrappedHandler();
        };
    }

    /// <summary>
    /// Both the integer code and the domain must match at invoke time. As in the other overload, an
    /// earlier wrapper around the same handler is removed first.
    /// </summary>
    public static void ErrorHandler(ref Caramel.Handler handler, Caramel.Handler __wrappedHandler, int e, Caramel.Domain domain) {
        RemoveHandler(ref handler, __wrappedHandler);
        handler += () => {
            if (caramel.intError == e && caramel.errorDomain == domain) __wrappedHandler();
        };
    }

    /// <summary>
    /// The target's method is looked up by name among public and non-public instance methods; if
    /// none is found, MissingMethodException is thrown. The method must declare at least one
    /// parameter. Earlier wrappers are found by their captured __method, since oldHandler is null.
    /// On each batch, the method is invoked once, with the first message whose runtime type is
    /// exactly its first parameter's type. Subclasses of that type do not match.
    /// </summary>
    public static void MessageHandler(ref Caramel.Handler<XDR.IMessage[]> handler, object __wrappedTarget, string method) {
        Type __type = __wrappedTarget.GetType();
        MethodInfo __method = __type.GetMethod(method,
            BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance);

        if (__method == null) {
            throw new MissingMethodException(__type.Name, method);
        }
        RemoveHandler(ref handler, null, "__method", __method);
        Type __paramType = __method.GetParameters()[0].ParameterType;
        handler += (messages) => {
            foreach (XDR.IMessage message in messages) {
                if (message.GetType() == __paramType) {
                    __method.Invoke(__wrappedTarget, new object[] { message });
                    break;
                }
            }
        };
    }

    /// <summary>
    /// The clock starts at registration. With interval 2 registered at t=10, the first call happens
    /// on the first update where Time.time is at least 12. The timer then restarts from that
    /// frame's time, so frame overshoot is not carried over. Registering the same handler again
    /// replaces the earlier timer.
    /// </summary>
    public static void TimedUpdater(Caramel.Handler __wrappedHandler, float __interval) {
        float __lastTime = Time.time;
        RemoveHandler(ref caramel.OnUpdate, __wrappedHandler);
        caramel.OnUpdate += () => {
            if (Time.time - __lastTime >= __interval) {
                __wrappedHandler();
                __lastTime = Time.time;
            }
        };
    }

    /// <summary>
    /// The handler runs on the next OnUpdate, and then the wrapper removes itself, found through
    /// its captured __wrappedHandler. Because a multicast invocation works on the chain as it stood
    /// when it started, the removal affects later updates, not the current one.
    /// </summary>
    public static void OnetimeUpdater(Caramel.Handler __wrappedHandler) {
        RemoveHandler(ref caramel.OnUpdate, __wrappedHandler);
        caramel.OnUpdate += () => {
            __wrappedHandler();
            RemoveHandler(ref caramel.OnUpdate, __wrappedHandler);
        };
    }

    /// <summary>
    /// The condition is first evaluated on the next OnUpdate and then once per update until it
    /// returns false. Each call adds a new wrapper; there is no duplicate check.
    /// </summary>
    public static void ConditionalUpdater(Func<bool> condition) {
        caramel.OnUpdate += new ConditionWrapper(condition).Update;
    }

    /// <summary>
    /// Holds the condition in an object so that Update can refer to its own bound delegate. That
    /// delegate compares equal to the one added (same target and method), so RemoveHandler removes
    /// it directly.
    /// </summary>
    private class ConditionWrapper {
        private Func<bool> _condition;
        public ConditionWrapper(Func<bool> condition) {
            _condition = condition;
        }
        public void Update() {
            if (!_condition()) {
                RemoveHandler(ref caramel.OnUpdate, Update);
            }
        }
    }

    /// <summary>
    /// Forwards only flavors whose kind equals __kind by string equality. Re-registering the same
    /// handler with another kind replaces the earlier filter.
    /// </summary>
    public static void FlavorHandler(ref Caramel.Handler<Flavor> handler, Caramel.Handler<Flavor> __wrappedHandler, string __kind) {
        RemoveHandler(ref handler, __wrappedHandler);
        handler += (flavor) => {
            if (flavor.kind == __kind) __wrappedHandler(flavor);
        };
    }


    /**
     * Handler Removing Utility
     * Removing by function,object,methodname combination
     */
    public static void RemoveHandler(ref Caramel.Handler handler, Caramel.Handler oldHandler) {
        // Passing the handler as both the delegate and the field value removes either the handler
        // itself or any wrapper that captured it as __wrappedHandler.
        RemoveHandler(ref handler, oldHandler, "__wrappedHandler", oldHandler);
    }

    /// <summary>
    /// If oldHandler is in the chain, only its last occurrence is removed, and no wrappers are
    /// searched. Otherwise every entry whose target has an instance field named fieldName equal to
    /// fieldValue is removed, so fieldValue must be non-null on that path. Entries bound to static
    /// methods have no target and are skipped. Example: in chain A,W, where W is an ErrorHandler
    /// wrapper around H, removing H finds no H, then matches W.__wrappedHandler, and leaves A.
    /// </summary>
    public static void RemoveHandler(ref Caramel.Handler handler, Caramel.Handler oldHandler, string fieldName, object fieldValue) {
        Delegate[] handlers = handler.GetInvocationList();

        if (oldHandler != null && Array.IndexOf(handlers, oldHandler) >= 0) {
            handler -= oldHandler;
        } else {
            foreach (Delegate h in handlers) {
                object target = h.Target;
                if (target == null) continue;
                FieldInfo field = target.GetType().GetField(fieldName, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance);
                if (field != null && fieldValue.Equals(field.GetValue(target))) {
                    handler -= (Caramel.Handler)h;
                }
            }
        }

        if (handler == null) {
            handler = Caramel.DefaultHandler();
        }
    }

    /// <summary>
    /// One-argument form of the handler-or-wrapper removal.
    /// </summary>
    public static void RemoveHandler<TArg>(ref Caramel.Handler<TArg> handler, Caramel.Handler<TArg> oldHandler) {
        RemoveHandler(ref handler, oldHandler, "__wrappedHandler", oldHandler);
    }

    /// <summary>
    /// Same direct-or-field-match removal as the parameterless version. An emptied chain is reset
    /// to the one-argument default handler.
    /// </summary>
    public static void RemoveHandler<TArg>(ref Caramel.Handler<TArg> handler, Caramel.Handler<TArg> oldHandler, string fieldName, object fieldValue) {
        Delegate[] handlers = handler.GetInvocationList();

        if (oldHandler != null && Array.IndexOf(handlers, oldHandler) >= 0) {
            handler -= oldHandler;
        } else {
            foreach (Delegate h in handlers) {
                object target = h.Target;
                if (target == null) continue;
                FieldInfo field = target.GetType().GetField(fieldName, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance);
                if (field != null && fieldValue.Equals(field.GetValue(target))) {
                    handler -= (Caramel.Handler<TArg>)h;
                }
            }
        }

        if (handler == null) {
            handler = Caramel.DefaultHandler<TArg>();
        }
    }

    /// <summary>
    /// Two-argument form of the handler-or-wrapper removal.
    /// </summary>
    public static void RemoveHandler<TArg0, TArg1>(ref Caramel.Handler<TArg0, TArg1> handler, Caramel.Handler<TArg0, TArg1> oldHandler) {
        RemoveHandler(ref handler, oldHandler, "__wrappedHandler", oldHandler);
    }

    /// <summary>
    /// Same direct-or-field-match removal, with the two-argument default as the fallback for an
    /// emptied chain.
    /// </summary>
    public static void RemoveHandler<TArg0, TArg1>(ref Caramel.Handler<TArg0, TArg1> handler, Caramel.Handler<TArg0, TArg1> oldHandler,
                                                   string fieldName, object fieldValue) {
        Delegate[] handlers = handler.GetInvocationList();

        if (oldHandler != null && Array.IndexOf(handlers, oldHandler) >= 0) {
            handler -= oldHandler;
        } else {
            foreach (Delegate h in handlers) {
                object target = h.Target;
                if (target == null) continue;
                FieldInfo field = target.GetType().GetField(fieldName, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance);
                if (field != null && fieldValue.Equals(field.GetValue(target))) {
                    handler -= (Caramel.Handler<TArg0, TArg1>)h;
                }
            }
        }

        if (handler == null) {
            handler = Caramel.DefaultHandler<TArg0, TArg1>();
        }
    }


    /// <summary>
    /// Removes every entry tied to target by reference in any of three ways: the delegate's own
    /// target is target, a captured __wrappedTarget is target (MessageHandler wrappers), or a
    /// captured __wrappedHandler's target is target (the ErrorHandler, FlavorHandler and updater
    /// wrappers). The continue statements make sure each entry is removed at most once.
    /// </summary>
    public static void RemoveHandlers(ref Caramel.Handler handler, object target) {
        Delegate[] handlers = handler.GetInvocationList();
        foreach (Delegate h in handlers) {
            object t = h.Target;
            if (t == null) continue;
            if (t == target) {
                handler -= (Caramel.Handler)h;
                continue;
            }

            Type type = t.GetType();
            FieldInfo field = type.GetField("__wrappedTarget", BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance);
            if (field != null && field.GetValue(t) == target) {
                handler -= (Caramel.Handler)h;
                continue;
            }

            field = type.GetField("__wrappedHandler", BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance);
            if (field != null && ((Delegate)field.GetValue(t)).Target == target) {
                handler -= (Caramel.Handler)h;
                continue;
            }
        }

        if (handler == null) {
            handler = Caramel.DefaultHandler();
        }
    }

    /// <summary>
    /// One-argument form of removal by target, using the same three checks.
    /// </summary>
    public static void RemoveHandlers<TArg>(ref Caramel.Handler<TArg> handler, object target) {
        Delegate[] handlers = handler.GetInvocationList();
        foreach (Delegate h in handlers) {
            object t = h.Target;
            if (t == null) continue;
            if (t == target) {
                handler -= (Caramel.Handler<TArg>)h;
                continue;
            }

            Type type = t.GetType();
            FieldInfo field = type.GetField("__wrappedTarget", BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance);
            if (field != null && field.GetValue(t) == target) {
                handler -= (Caramel.Handler<TArg>)h;
                continue;
            }

            field = type.GetField("__wrappedHandler", BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance);
            if (field != null && ((Delegate)field.GetValue(t)).Target == target) {
                handler -= (Caramel.Handler<TArg>)h;
                continue;
            }
        }

        if (handler == null) {
            handler = Caramel.DefaultHandler<TArg>();
        }
    }

    /// <summary>
    /// Two-argument form of removal by target, using the same three checks.
    /// </summary>
    public static void RemoveHandlers<TArg0, TArg1>(ref Caramel.Handler<TArg0, TArg1> handler, object target) {
        Delegate[] handlers = handler.GetInvocationList();
        foreach (Delegate h in handlers) {
            object t = h.Target;
            if (t == null) continue;
            if (t == target) {
                handler -= (Caramel.Handler<TArg0, TArg1>)h;
                continue;
            }

            Type type = t.GetType();
            FieldInfo field = type.GetField("__wrappedTarget", BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance);
            if (field != null && field.GetValue(t) == target) {
                handler -= (Caramel.Handler<TArg0, TArg1>)h;
                continue;
            }

            field = type.GetField("__wrappedHandler", BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance);
            if (field != null && ((Delegate)field.GetValue(t)).Target == target) {
                handler -= (Caramel.Handler<TArg0, TArg1>)h;
                continue;
            }
        }

        if (handler == null) {
            handler = Caramel.DefaultHandler<TArg0, TArg1>();
        }
    }
    #endregion

    #region protocol
    /// <summary>
    /// The protocol table is keyed by the type's public static int nMsgID, and a later registration
    /// with the same id overwrites the earlier one. Types that do not derive from XDR.IMessage are
    /// ignored without error.
    /// </summary>
    public static void AddProtocol(Type type) {
        if (!type.IsSubclassOf(typeof(XDR.IMessage))) return;
        caramel.protocols[(int)type.InvokeMember("nMsgID", BindingFlags.GetField | BindingFlags.Public | BindingFlags.Static, null, null, null)] = type;
    }

    /// <summary>
    /// The message is built with its public parameterless constructor. Fields are then set from
    /// alternating name and value pairs: MakeMessage(t, "nA", 5, "s", "x") sets nA=5 and s="x". The
    /// names must be public instance fields, and an odd count runs past the end of the array.
    /// </summary>
    public static XDR.IMessage MakeMessage(Type type, params object[] fields) {
        XDR.IMessage message = (XDR.IMessage)type.InvokeMember(null, BindingFlags.CreateInstance | BindingFlags.Public | BindingFlags.Instance, null, null, null);
        for (int i = 0; i < fields.Length; i += 2) {
            type.InvokeMember((string)fields[i], BindingFlags.Public | BindingFlags.Instance | BindingFlags.SetField, null, message, new object[] { fields[i + 1] });
        }
        return message;
    }

    /// <summary>
    /// Typed form of MakeMessage; the cast needs TMessage to be the created type.
    /// </summary>
    public static TMessage MakeMessage<TMessage>(params object[] fields) where TMessage : XDR.IMessage {
        return (TMessage)MakeMessage(typeof(TMessage), fields);
    }

    /// <summary>
    /// One bracketed line per batch, each produced by the array overload.
    /// </summary>
    public static string LogMessages(IEnumerable<XDR.IMessage[]> messages) {
        string result = string.Empty;
        foreach (XDR.IMessage[] m in messages) {
            result += "[" + LogMessages(m) + "]\n";
        }
        return result;
    }

    /// <summary>
    /// Each message becomes "index : TypeName {f = v,g = w}" with no separator between messages, so
    /// two messages read "0 : A {x = 1}1 : B {}". Null entries print "(null)". The last field is
    /// written after the loop so that no trailing comma appears, and a type with no public fields
    /// prints "{}".
    /// </summary>
    public static string LogMessages(XDR.IMessage[] messages){
        string result = string.Empty;
        for (int i = 0; i < messages.Length; ++i) {
            result += i + " : ";
            
            XDR.IMessage message = messages[i];
            if (message == null) {
                result += "(null)";
                continue;
            }
            
            Type type = message.GetType();
            FieldInfo[] fields = type.GetFields(BindingFlags.Public | BindingFlags.Instance);
            result += type.Name;
            result += " {";
            int j = 0;
            for (; j < fields.Length - 1; ++j) {
                result += fields[j].Name + " = " + fields[j].GetValue(message) + ",";
            }
            
            if (j < fields.Length) result += fields[j].Name + " = " + fields[j].GetValue(message);
            result += "}";
        }
        return result;
    }

    /// <summary>
    /// The buffer holds records of an int length, an int id and a body, where length covers the id
    /// plus the body, which is why length-4 bytes are skipped after the id. Reading stops once
    /// fewer than 8 bytes remain. Example: a record with length 12 and a non-matching id skips 8
    /// body bytes. The first record with TMessage's nMsgID is decoded and returned; otherwise the
    /// result is default, which is null for reference types.
    /// </summary>
    public static TMessage LoadMessage<TMessage>(byte[] buffer) where TMessage : XDR.IMessage, new() {
        if (buffer == null || buffer.Length <= 0) return default(TMessage);

        int nMsgID = (int)typeof(TMessage).InvokeMember("nMsgID", BindingFlags.GetField | BindingFlags.Public | BindingFlags.Static, null, null, null);

        MemoryStream ms = new MemoryStream(buffer);
        BinaryReader br = new BinaryReader(ms);
        while (ms.Position <= ms.Length - 8) {
            int length = XDR.Translator.Serializer.LoadInt(br);
            int id = XDR.Translator.Serializer.LoadInt(br);
            if (id != nMsgID) {
                if (length - 4 > 0) {
                    ms.Seek(length - 4, SeekOrigin.Current);
                }
            } else {
                TMessage message = new TMessage();
                XDR.Translator.Serializer.LoadMessage(br, message);
                return message;
            }
        }

        return default(TMessage);
    }

    /// <summary>
    /// Uses the same record layout as LoadMessage. An id missing from caramel.protocols records a
    /// ProtocolNotFound error and skips that record, and parsing continues. For decoded records,
    /// the next header is read wherever the deserializer stopped, so length is only used to skip.
    /// </summary>
    public static XDR.IMessage[] LoadMessages(byte[] buffer) {
        if (buffer == null || buffer.Length <= 0) return null;

        List<XDR.IMessage> messages = new List<XDR.IMessage>();

        MemoryStream ms = new MemoryStream(buffer);
        BinaryReader br = new BinaryReader(ms);
        while (ms.Position <= ms.Length - 8) {

            int length = XDR.Translator.Serializer.LoadInt(br);
            int id = XDR.Translator.Serializer.LoadInt(br);

            Type type = null;
            if (!caramel.protocols.TryGetValue(id, out type)) {
                caramel.SetError(Error.ProtocolNotFound, id.ToString(), "nMsgID=" + id);
                if (length - 4 > 0) {
                    ms.Seek(length - 4, SeekOrigin.Current);
                }
                continue;
            }

            XDR.IMessage message = (XDR.IMessage)type.InvokeMember(null, BindingFlags.CreateInstance | BindingFlags.Public | BindingFlags.Instance,
                                                   null, null, null);
            XDR.Translator.Serializer.LoadMessage(br, message);

            // An ordinary message is kept as is. The compressed list message is never added
            // itself; only the messages unpacked from its vecMsg are.
            if (message.GetID() != XXP_COMM_CompressMsgListToC.nMsgID) {
                messages.Add(message);
                continue;
            }

            // Each compressed entry is inflated with UZip, and the first four bytes of the
            // inflated data are skipped before deserializing as the type registered for nMsgId.
            // Entries with unregistered ids set the error and are dropped.
            foreach (_COMM_CompressMsg m in ((XXP_COMM_CompressMsgListToC)message).vecMsg) {
                if (!caramel.protocols.TryGetValue(m.nMsgId, out type)) {
                    caramel.SetError(Error.ProtocolNotFound, m.nMsgId.ToString(), "nMsgId=" + m.nMsgId);
                    continue;
                }

                MemoryStream inflatedMS = new MemoryStream();
                UZip.Inflate(UZip.StreamWriter(inflatedMS), UZip.StreamReader(new MemoryStream(m.vecData)));

                message = (XDR.IMessage)type.InvokeMember(null, BindingFlags.CreateInstance | BindingFlags.Public | BindingFlags.Instance,
                                                       null, null, null);
                inflatedMS.Position = 4;
                XDR.Translator.Serializer.LoadMessage(new BinaryReader(inflatedMS), message);
                messages.Add(message);
            }
        }

        // An empty result, including an empty or null buffer, is returned as null rather than as a
        // zero-length array.
        return messages.Count <= 0 ? null : messages.ToArray();
    }

    /// <summary>
    /// Writes only what message.Save produces, with no length prefix. The writer is closed before
    /// ToArray, which still works on a closed MemoryStream.
    /// </summary>
    public static byte[] SaveMessage(XDR.IMessage message) {
        using( MemoryStream ms = new MemoryStream() ){
            BinaryWriter writer = new BinaryWriter(ms);
            message.Save(writer);
            writer.Close();
            return ms.ToArray();
        }
    }

    /// <summary>
    /// Each message is written as its GetLength() value followed by Save's output. This matches the
    /// records LoadMessages reads when GetLength counts the id and body and Save writes the id
    /// first.
    /// </summary>
    public static byte[] SaveMessages(params XDR.IMessage[] messages) {
        using (MemoryStream ms = new MemoryStream()) {
            BinaryWriter sw = new BinaryWriter(ms);
            foreach (XDR.IMessage m in messages) {
                XDR.Translator.Serializer.SaveInt(sw, m.GetLength());
                m.Save(sw);
            }
            sw.Close();
            return ms.ToArray();
        }
    }
    #endregion

    #region message transposing

    /// <summary>
    /// Returns the chained messages in the order the chain was followed, not in array order.
    /// </summary>
    public static XDR.IMessage[] ExtraMessages(XDR.IMessage[] messages, int id) {
        List<XDR.IMessage> extras = new List<XDR.IMessage>();
        foreach (int index in ExtraIndices(messages, id)) {
            extras.Add(messages[index]);
        }
        return extras.ToArray();
    }


    /// <summary>
    /// Follows a chain of ids. For each id, the first message with that id is recorded, and its
    /// public nExtraMsgID field, if present, becomes the next id. The loop ends on a pass that
    /// leaves id unchanged: no match, no such field, or an extra id equal to the current one.
    /// Example: A(id 5, extra 9) at 0 and B(id 9, extra 0) at 1, with no id 0, give [0,1]. A null
    /// array gives an empty list.
    /// </summary>
    public static List<int> ExtraIndices(XDR.IMessage[] messages, int id) {
        List<int> indices = new List<int>();
        
        if (messages == null) return indices;
        
        int target;
        do {
            target = id;
            for (int i = 0; i < messages.Length; ++i) {
                XDR.IMessage message = messages[i];
                if (message != null && message.GetID() == target) {
                    indices.Add(i);
                    FieldInfo f = message.GetType().GetField("nExtraMsgID");
                    if (f != null) {
                        id = (int)f.GetValue(message);
                    }
                    break;
                }
            }
        } while (target != id);

        return indices;
    }

    public static XDR.IMessage[] NormalizeMessages(XDR.IMessage[] messages, string keyName) {
        // Applies normalization to every index of the array.
        return NormalizeMessages(messages, keyName, ListRange(messages.Length));
    }

    // discard nExtraMessage structure
    public static XDR.IMessage[] NormalizeMessages(XDR.IMessage[] messages, string keyName, List<int> extraIndices) {
        // For each listed index, a message without a public instance field keyName is replaced in
        // place by the value of its first public field whose type declares keyName. Messages that
        // already have the key, or that have no such nested field, stay as they are. The same
        // array is modified and returned.
        foreach (int i in extraIndices) {
            XDR.IMessage message = messages[i];
            Type type = message.GetType();
            if (type.GetField(keyName, BindingFlags.Public | BindingFlags.Instance) == null) {
                // cannot find keyName here, we need to dig
                FieldInfo[] fields = type.GetFields(BindingFlags.Public | BindingFlags.Instance);
                foreach (FieldInfo f in fields) {
                    // check nested data
                    if (f.FieldType.GetField(keyName, BindingFlags.Public | BindingFlags.Instance) != null) {
                        messages[i] = (XDR.IMessage)f.GetValue(message);
                        break;
                    }
                }
            }
        }
        return messages;
    }

    /// <summary>
    /// Groups the elements of list-like fields across all messages by the elements' keyName value.
    /// A field qualifies only if it is a generic type implementing IEnumerable&lt;T&gt;, with T
    /// derived from XDR.IMessage and declaring keyName. Plain arrays are not generic types and are
    /// skipped. Elements with a null key are dropped. Example: a field holding E1(key 3), E2(key
    /// 4), E3(key 3) gives 3→[E1,E3] and 4→[E2].
    /// </summary>
    public static Table<object, XDR.IMessage[]> TransposeMessages(XDR.IMessage[] messages, string keyName) {
        LOG(1, "Before transposing messages,{0}", messages);
        Table<object, XDR.IMessage[]> result = new Table<object, XDR.IMessage[]>();
        if (messages == null) return result;
        
        foreach (XDR.IMessage message in messages) {
            if (message == null) continue;
            
            FieldInfo[] fields = message.GetType()
                                        .GetFields(BindingFlags.Public | BindingFlags.Instance);
            foreach (FieldInfo field in fields) {
                Type fieldType = field.FieldType;
                if (fieldType.GetInterface("IEnumerable`1") == null || !fieldType.IsGenericType) continue;

                Type elemType = fieldType.GetGenericArguments()[0];
                if (!elemType.IsSubclassOf(typeof(XDR.IMessage))) continue;

                FieldInfo member = elemType.GetField(keyName,BindingFlags.Public | BindingFlags.Instance);
                if (member == null) continue;
                
                IEnumerable elements = (IEnumerable)field.GetValue(message);
                foreach (XDR.IMessage elem in elements) {
                    object key = member.GetValue(elem);
                    if (key == null) continue;
                    
                    XDR.IMessage[] messageOfKey;
                    if (!result.TryGetValue(key, out messageOfKey)) {
                        messageOfKey = new XDR.IMessage[] { elem };
                    } else {
                        System.Array.Resize(ref messageOfKey, messageOfKey.Length + 1);
                        messageOfKey[messageOfKey.Length - 1] = elem;
                    }
                    result[key] = messageOfKey;
                }
            }
        }
        LOG(1, "After transposing messages,{0}", result.Values);
        return result;
    }

    /// <summary>
    /// Returns 0 through count-1: 3 gives [0,1,2], and 0 gives an empty list. A negative count
    /// throws from the List constructor.
    /// </summary>
    public static List<int> ListRange(int count) {
        List<int> range = new List<int>(count);
        for (int i = 0; i < count; ++i) range.Add(i);
        return range;
    }

    /// <summary>
    /// Groups the top-level messages by their own keyName field, in array order. Messages without
    /// that field are skipped, so the array must not contain nulls.
    /// </summary>
    public static Table<object, XDR.IMessage[]> KeyMessages(XDR.IMessage[] messages, string keyName) {
        Table<object, XDR.IMessage[]> result = new Table<object, XDR.IMessage[]>();
        foreach (XDR.IMessage message in messages) {
            FieldInfo member = message.GetType().GetField(keyName,BindingFlags.Public | BindingFlags.Instance);
            if (member == null) continue;
            object key = member.GetValue(message);
            XDR.IMessage[] messageOfKey;
            if (!result.TryGetValue(key, out messageOfKey)) {
                messageOfKey = new XDR.IMessage[] { message };
            } else {
                System.Array.Resize(ref messageOfKey, messageOfKey.Length + 1);
                messageOfKey[messageOfKey.Length - 1] = message;
            }
            result[key] = messageOfKey;
        }
        return result;
    }
    #endregion

    #region moderated message
    /// <summary>
    /// The named field must be a public instance string field. Its value is submitted through
    /// CaramelInt, which must return a value that serves as a handle. Each update then polls
    /// CaramelString with the same leading path values, 30, and that handle. A null reply means not
    /// ready, so polling continues. An empty reply calls __error; anything else is written back
    /// into the field before __send. Either outcome returns false and ends polling.
    /// </summary>
    public static void ModerateMessage(XDR.IMessage __message, string __fieldToModerate, Action<XDR.IMessage> __send, Action<XDR.IMessage> __error) {
        FieldInfo __field = __message.GetType().GetField(__fieldToModerate,
            BindingFlags.Public | BindingFlags.Instance);

        int __convert = CaramelController.CaramelInt((string)__field.GetValue(__message), new long[] { 14L, 40L, 0L }).Value;

        CaramelBehaviour.ConditionalUpdater(() => {
            string convertedString = CaramelController.CaramelString(null, new long[] { 14L, 40L, 30L, __convert });
            if (convertedString == null) return true;

            if (convertedString.Length <= 0) {
                __error(__message);
            }
            else {
                __field.SetValue(__message, convertedString);
                __send(__message);
            }

            return false;
        });
    }

    /// <summary>
    /// Only ids that split on '-' into two to four integer tokens go through the revert request.
    /// "12-34" does; "abc" (one token), "1-x" (x fails to parse), "1--2" (an empty token) and
    /// "1-2-3-4-5" (five tokens) are passed unchanged to __update on the next update.
    /// </summary>
    public static void ModeratedString(string id, Action<string> __update) {
        string[] tokens = id.Split('-');
        if (tokens.Length > 1 && tokens.Length < 5) {
            int i = 0;
            for (; i < tokens.Length; ++i) {
                int n;
                if (!int.TryParse(tokens[i], out n)) break;
            }
            if (i < tokens.Length) {
                CaramelBehaviour.OnetimeUpdater(() => { __update(id); });
                return;
            }
        }
        else {
            CaramelBehaviour.OnetimeUpdater(() => { __update(id); });
            return;
        }

        // A null reply keeps polling. An empty reply yields null, and a reply not starting with
        // '0' yields an empty string. Otherwise the leading '0' is dropped, so "0abc" yields
        // "abc".
        int __revert = CaramelController.CaramelInt(id, new long[] { 14L, 41L, 0L }).Value;

        CaramelBehaviour.ConditionalUpdater(() => {
            string revertedString = CaramelController.CaramelString(null, new long[] { 14L, 41L, 30L, __revert });
            if (revertedString == null) return true;

            if (revertedString.Length <= 0) {
                __update(null);
            }
            else if (revertedString[0] != '0') {
                __update(string.Empty);
            }
            else {
                __update(revertedString.Substring(1));
            }
            return false;
        });
    }

    #endregion

    #region debug console
    /// <summary>
    /// Calls are kept only where CARAMEL_LOG or DEVELOPMENT_BUILD is defined. Arguments are
    /// converted before formatting: null becomes "(null)", WWW becomes its unescaped URL, message
    /// arrays and lists of arrays go through LogMessages, and room lists go through LogRooms. With
    /// no arguments the format is sent verbatim, so braces in it are not parsed.
    /// </summary>
    [System.Diagnostics.Conditional("CARAMEL_LOG")]
    [System.Diagnostics.Conditional("DEVELOPMENT_BUILD")]
    public static void LOG(int level, string format, params object[] args) {
        if (args != null && args.Length > 0) {
            object[] temp = new object[args.Length];
            for (int i = 0; i < args.Length; ++i) {
                if (args[i] == null) {
                    temp[i] = "(null)";	
                }
                else if (args[i] is WWW) {
                    temp[i] = Uri.UnescapeDataString(((WWW)args[i]).url);
                }
                else if (args[i] is XDR.IMessage[]) {
                    temp[i] = LogMessages((XDR.IMessage[])args[i]);
                }
                else if (args[i] is IList<XDR.IMessage[]>) {
                    temp[i] = LogMessages((IList<XDR.IMessage[]>)args[i]);
                }
                else if (args[i] is List<Room>) {
                    temp[i] = LogRooms((List<Room>)args[i]);
                }
                else {
                    temp[i] = args[i];
                }
            }
            caramel.OnLog(level, string.Format(format, temp));
        } else {
            caramel.OnLog(level, format);
        }
    }

    /// <summary>
    /// Lists "index:_number" per room and wraps the range from roomIndex for roomCount rooms in
    /// parentheses. With numbers 10,11,12, roomIndex 0 and roomCount 2, the result is
    /// "{(0:10,1:11),2:12}". roomIndex+roomCount must not exceed the list size.
    /// </summary>
    public static string LogRooms(List<Room> rooms) {
        string result = "{";
        int from = caramel.roomIndex;
        int count = caramel.roomCount;

        if (rooms.Count > 0) {
            int i = 0;
            if (from == 0) result += "(";
            result += i + ":" + rooms[i]._number;
            ++i;
            for (; i < from; ++i) result += "," + i + ":" + rooms[i]._number;
            if (from > 0) result += "(";
            for (; i < from + count; ++i) result += "," + i + ":" + rooms[i]._number;
            result += ")";
            for (; i < rooms.Count; ++i) result += "," + i + ":" + rooms[i]._number;
        }

        result += "}";
        return result;
    }

    #endregion


    #region
    public static GameObject lobbyRoot { get; set; }
    public static GameObject gameRoot { get; set; }

    /// <summary>
    /// Set flags are applied before reset flags, so reset wins on overlap: mask 0110 with set 0001
    /// and reset 0100 becomes 0011. The stored mask and the camera's cullingMask are changed
    /// together, and UIManager's camera entry 0 is then replaced with one carrying the new mask.
    /// </summary>
    public static void SetMask(int setFlags, int resetFlags) {
        EZCameraSettings settings = UIManager.instance.uiCameras[0];
        settings.mask |= setFlags;
        settings.camera.cullingMask |= setFlags;
        settings.mask &= ~resetFlags;
        settings.camera.cullingMask &= ~resetFlags;

        UIManager.instance.RemoveCamera(0);
        UIManager.instance.AddCamera(settings.camera, settings.mask, float.PositiveInfinity, 0);
    }

    public static void SetMask(int setFlags) {
        EZCameraSettings settings = UIManager.instance.uiCameras[0];
        // Returns if any requested bit is already set: with mask 01 and setFlags 11, nothing
        // changes, and bit 1 stays clear.
        if ((settings.mask & setFlags) != 0) return;
        settings.mask |= setFlags;
        settings.camera.cullingMask |= setFlags;
        UIManager.instance.RemoveCamera(0);
        UIManager.instance.AddCamera(settings.camera, settings.mask, float.PositiveInfinity, 0);
    }

    public static void ResetMask(int resetFlags) {
        EZCameraSettings settings = UIManager.instance.uiCameras[0];
        // Returns only when none of the requested bits are set; otherwise all of them are cleared.
        if ((settings.mask & resetFlags) == 0) return;
        settings.mask &= ~resetFlags;
        settings.camera.cullingMask &= ~resetFlags;
        UIManager.instance.RemoveCamera(0);
        UIManager.instance.AddCamera(settings.camera, settings.mask, float.PositiveInfinity, 0);
    }

    /// <summary>
    /// Offsets along world z from the UI camera's position, not along the camera's facing
    /// direction.
    /// </summary>
    public static void AdjustPosition(Transform tm, float distance) {
        Camera camera = UIManager.instance.uiCameras[0].camera;
        Vector3 pos = camera.transform.position;
        pos.z += distance;
        tm.position = pos;
    }

    /// <summary>
    /// Unity's bool conversion makes this a no-op when no lobby exists or it has been destroyed.
    /// </summary>
    public static void SwitchToLobby() {
        LobbyControl lobby = LobbyControl.instance;
        if (lobby) {
            lobby._lobbyBackground.gameObject.SetActive(true);
            lobby.OnActivated();
        }
    }

    public static void SwitchToLobby(LobbyState s) {
        LobbyControl lobby = LobbyControl.instance;
        if (lobby) {
            lobby._lobbyBackground.gameObject.SetActive(true);
            // OnActivated runs only when the lobby object is inactive in the hierarchy, and the
            // state is set in every case.
            if (!lobby.gameObject.activeInHierarchy) lobby.OnActivated();
            lobby.SetState(s);
        }
    }

    /// <summary>
    /// Any open dialog is hidden before the stage is activated. StageControl.instance must exist at
    /// this point.
    /// </summary>
    public static void SwitchToGame() {
        LobbyControl lobby = LobbyControl.instance;
        if (lobby) {
            lobby._lobbyBackground.gameObject.SetActive(false);
            lobby._bonusStageResult.ClosePopup();
        }

        if (IsShowAnyDialog()) HideDialog();
        StageControl.instance.OnActivated();
    }

    /// <summary>
    /// Scoreboard takes precedence. Without it, messages go through the controller only while a
    /// lobby is joined; otherwise they are dropped.
    /// </summary>
    public static void LobbyRelay(params IMessage[] msgs) {
        if (Scoreboard.instance) {
            Scoreboard.instance.Relay(msgs);
        }
        else if(caramel.joinedLobby != null) {
            controller.XLobbyRelay(msgs);
        }
    }

    /// <summary>
    /// Unlike the other members, this one is an instance method. It also matches pending packets of
    /// subclasses of type and requires Scoreboard.instance to exist.
    /// </summary>
    public bool HasPendingMessage(Type type){
        foreach (XDR.IMessage p in Scoreboard.instance.pendingPackets) {
            if (type.IsInstanceOfType(p)) return true;
        }
        return false;
    }

    public static void ShowOkayDialog(string msg, Action okay = null, Action deny = null) {
        YesNoDialog.ShowOkay(msg, okay, deny);
    }

    public static void ShowErrDialog(string msg, string errCode, Action okay = null, Action deny = null)
    {
        YesNoDialog.ShowErr(msg, errCode, okay, deny);
    }
    
    public static void ShowYesNoDialog(string msg, Action okay, Action deny) {
        YesNoDialog.ShowYesNo(msg, okay, deny);
    }

    public static bool IsShowAnyDialog(){
        // Goes through the dialog property, so the first call may find or create the dialog.
        return dialog.IsShowing();
    }

    public static void HideDialog() {
        dialog.Hide();
    }


    public static bool waiting {
        // The getter resolves walkingBrown, which may find or create the indicator.
        get { return walkingBrown.gameObject.activeSelf; }
        set {
            // Returning on an unchanged value keeps every LockInput paired with exactly one
            // UnlockInput.
            if (waiting == value) return;
            if (value) {
                Logger.Log("Waiting True!!!");
                AdjustPosition(walkingBrown, 5.0f);

                //waiting 상태에서 UIManager의 터치 이벤트를 막는다.
                UIManager.instance.LockInput();
            } else {
                UIManager.instance.UnlockInput();
            }

            walkingBrown.gameObject.SetActive(value);
        }
    }

    public static Transform walkingBrown {
        // Unity's null check also treats a destroyed object as missing. The indicator is then
        // looked up again as the root object "loading", or instantiated from
        // Resources/Prefabs/loading, and an error is logged if neither exists.
        get {
            if (!_walkingBrown) {
                GameObject go = GameObject.Find("/loading");
                if (go) {
                    _walkingBrown = go.transform;
                } else {
                    go = Resources.Load("Prefabs/loading") as GameObject;
                    if (go) {
                        go = GameObject.Instantiate(go) as GameObject;
                        _walkingBrown = go.transform;
                    } else {
                        Logger.LogError("unable to find 'walkingbrown'");
                    }
                }
            }
            return _walkingBrown;
        }
        private set {
            _walkingBrown = value;
        }
    }

    public static YesNoDialog dialog {
        // Resolved the same way as walkingBrown: the root object "YesNoDialog" first, then the
        // prefab of that name under Resources/Prefabs.
        get {
            if (_dialog == null) {
                GameObject go = GameObject.Find("/YesNoDialog");
                if (!go) {
                    go = Resources.Load("Prefabs/YesNoDialog") as GameObject;
                    go = GameObject.Instantiate(go) as GameObject;
                }
                _dialog = go.GetComponent<YesNoDialog>();
            }
            return _dialog;
        }
    }

    public static int playCount {
        get {
            // -1 signals that no lobby exists; otherwise the lobby's count is cast to int.
            if (!LobbyControl.instance) return -1;
            return (int)LobbyControl.instance.playCount;
        }
    }


    /// <summary>
    /// Must be run as a coroutine. It locks input, waits one frame, moves the radiation effect
    /// under tm at local z -10, and plays every child's animation. It then waits for the clip
    /// length of the last animated child found, plus at most one more second while that animation
    /// still plays, and then stops it. Finally it restores the effect's parent, hides it, unlocks
    /// input and calls completed.
    /// </summary>
    public static IEnumerator _RadiateHeart(Transform tm, Action completed) {
        UIManager.instance.LockInput();
        yield return null;

        Transform rad = LobbyControl.instance._heartRadiation;
        Transform parent = rad.transform.parent;
        rad.gameObject.SetActive(true);
        rad.transform.parent = tm;
        rad.transform.localPosition = new Vector3(0, 0, -10);
        Animation anim = null;
        foreach (Transform heart in rad) {
            if (heart.animation) {
                heart.animation.Play();
                anim = heart.animation;
            }
        }

        if (anim) {
            if (anim.clip) {
                yield return new WaitForSeconds(anim.clip.length);
            }
            
            float started = Time.time;
            while (anim.isPlaying && Time.time - started < 1.0f) {
                yield return null;
            }
            if (anim.isPlaying) {
                anim.Stop();
            }
        }
        
        
        rad.transform.parent = parent;
        rad.gameObject.SetActive(false);
        
        UIManager.instance.UnlockInput();

        if (completed != null) completed();
    }


    public static bool isPlaying {
        get {
            StageControl stage = StageControl.instance;
            // True only when a stage exists and its timer is updating.
            return stage && stage.updatingTimer;
        }
    }

    public static void ShowRetryConnectQuestion() {
        // The loading indicator is cleared even when the question is then suppressed during play
        // or while the lobby is connecting.
        waiting = false;

        if (isPlaying || (LobbyControl.instance && LobbyControl.instance.state == LobbyState.Connecting)) {
            return;
        }

        ShowOkayDialog(desc.ForcedDisconnection, OnRetryConnect, OnRetryConnectDenied);
    }

    public static void RetryConnect() {
        OnRetryConnect();
    }

    /// <summary>
    /// When a lobby is already joined, this only clears waiting. Otherwise a failed connect calls
    /// ShowRetryConnectQuestion again, so retrying continues until it succeeds or the user
    /// declines.
    /// </summary>
    protected static void OnRetryConnect() {
        if (caramel.joinedLobby != null) {
            waiting = false;
            return;
        }

        waiting = true;

        controller.TryConnect(() => {
            waiting = false;
        }, ShowRetryConnectQuestion);
    }

    /// <summary>
    /// Declining clears the pending packets before returning to the title.
    /// </summary>
    protected static void OnRetryConnectDenied() {
        waiting = false;
        Scoreboard.instance.ClearPendingPackets();
        Bootstrap.instance.GotoTitle();
    }

    #endregion
}
