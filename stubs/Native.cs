// Stand-ins for the native libraries that Module1 is written against and that can't be had
// here: the event and message-queue library (gd to gn, ACE_*), the object-model library (OMS.*),
// the communication library (SAP, SAP_CB, OMS_SAP, EventProcessor, CC_Timer, s7db_close...), the
// C runtime (dyo, dyr, dyq, ekp, ekq, ekr) and Win32. Each struct holds only the fields that
// Module1 reads; the offsets Module1 adds to them are not reproduced.
using System;
using System.Runtime.InteropServices;
using System.Threading;

internal unsafe struct gd
{
    internal char* buf;

    internal int len()
    {
        return (int)Module1.dyo(buf);
    }
}

internal unsafe struct gf
{
    internal gg* prev_;
    internal gh* queue_;
    internal gf* next_;
}

internal unsafe struct gg
{
    internal int high_water_mark_;
    internal int low_water_mark_;
    internal int state_;
    internal int cur_bytes_;
    internal int cur_length_;
    internal int cur_count_;
    internal ACE_Message_Block* tail_;
    internal ACE_Message_Block* head_;
    internal ACE_Notification_Strategy* notification_strategy_;
}

internal unsafe struct gh
{
    internal gf* first_;
    internal gf* second_;
}

internal unsafe struct gi
{
    internal gj* prev_;
    internal gk* queue_;
    internal gi* next_;
}

internal unsafe struct gj
{
    internal int high_water_mark_;
    internal int low_water_mark_;
    internal int state_;
    internal int cur_bytes_;
    internal int cur_length_;
    internal int cur_count_;
    internal ACE_Message_Block* tail_;
    internal ACE_Message_Block* head_;
    internal ACE_Notification_Strategy* notification_strategy_;
}

internal unsafe struct gk
{
    internal gi* first_;
    internal gi* second_;
}

internal unsafe struct gn
{
    internal ACE_Thread_Mutex* lock_;
    internal int owner_id;
}

internal struct ef { }
internal struct ep { }
internal struct vg { }
internal struct vz { }
internal struct wg { }
internal struct wh { }
internal struct wm { }

internal unsafe struct SAP
{
    internal AEndInterface* cb_;
}

internal enum CC_ErrorClass { }

internal unsafe struct SAP_CB
{
    internal SAP* sap_;
    internal int ev_;
    internal CC_ErrorClass error_class_;
    internal uint error_code_;
}

internal unsafe struct OMS_SAP
{
    internal EventProcessor* sep_;
    internal EventProcessor* cep_;
    internal int scp_;
    internal int ccp_;

    internal struct timeout_
    {
        internal byte declare_comm_fail;
        internal byte open_connection;
        internal byte close_connection;
        internal int error;
        internal int send_error;
        internal int recv_error;
    }
}

internal struct OMS_EventProcessor
{
    internal int n_refs_;
}

internal unsafe struct CC_Timer
{
    internal void* h_;
}

internal unsafe struct code_list_s
{
    internal sbyte* offset;
    internal int length;
}

internal unsafe struct aslog_description_s
{
    internal uint code;
    internal sbyte* text;
}

internal struct EventProcessor { }
internal struct ACE_Notification_Strategy { }
internal struct ACE_Message_Block { }
internal struct ACE_Null_Mutex { }
internal struct ACE_Allocator { }
internal struct ACE_Addr { }
internal struct RefCounted { }
internal struct AEndInterface { }
internal struct AddressInfo { }
internal struct tagMSG { }
internal struct HWND__ { }

/// <summary>
/// 0 when free, 1 when held.
/// </summary>
internal struct ACE_Thread_Mutex
{
    internal int locked_;
}

internal struct ACE_Condition_Thread_Mutex
{
    internal int waiters_;
    internal int signaled_;
}

internal struct ACE_Recursive_Thread_Mutex
{
    internal int owner_;
    internal int nesting_;
}

namespace OMS
{
    internal unsafe struct Object
    {
        internal int flags;
        internal int flags_;
        internal Class* cls;
        internal uint size;
        internal uint hash;
    }

    internal enum error_t
    {
        OMS_UNDEF = -1
    }

    internal struct Rid
    {
        internal uint rid;
    }

    internal struct Aid
    {
        internal uint rid;
    }

    internal struct AttributeType
    {
        internal uint size;
    }

    internal struct dq
    {
        internal int flags;
    }

    internal struct Transaction_context_interface
    {
        internal uint regid;
    }

    internal unsafe struct Element
    {
        internal Class* ptr;
    }

    internal unsafe struct Iterator
    {
        internal Object* object_;
    }

    internal unsafe struct es
    {
        internal void* ptr_;
    }

    internal unsafe struct ej
    {
        internal sbyte* buf_;
        internal int len_;
    }

    internal struct Value
    {
        internal int type_;
        internal long data_;
    }

    internal struct Iterator_foreach
    {
        internal int index_;
        internal byte done_;
    }

    internal struct OMS_ServerAddressInfo
    {
        internal uint address_;
        internal int port_;
    }

    internal struct _Filter { }
    internal struct String { }
    internal struct Class { }
    internal struct Serializer { }
    internal struct Guarded_obj_ptr { }
    internal struct Write_callback_interface { }
    internal struct PublishClasses_interface { }
}

internal unsafe partial class Module1
{
    /// <summary>
    /// The index dih returns when the string is not found.
    /// </summary>
    internal const int dce = -1;

    internal static sbyte* dch;
    internal static ACE_Allocator* cpw;
    internal static bool locks_enabled;
    internal static void* hMutex;
    internal static int DeviceID;
    internal static int TargetType;

    // ------------------------------------------------------------------------
    // C runtime

    /// <summary>
    /// Length in characters of a NUL-terminated string of 2-byte chars.
    /// </summary>
    internal static uint dyo(char* s)
    {
        uint n = 0;
        while (s[n] != '\0')
            ++n;
        return n;
    }

    /// <summary>
    /// Finds the first len characters of needle in the NUL-terminated hay.
    /// </summary>
    internal static char* dyr(char* hay, char* needle, uint len)
    {
        for (char* p = hay; ; ++p)
        {
            uint i = 0;
            while (i < len && p[i] == needle[i])
                ++i;
            if (i == len)
                return p;
            if (*p == '\0')
                return null;
        }
    }

    /// <summary>
    /// Compares count bytes, as memcmp does.
    /// </summary>
    internal static int dyq(char* a, char* b, uint count)
    {
        byte* pa = (byte*)a;
        byte* pb = (byte*)b;
        for (uint i = 0; i < count; ++i)
        {
            if (pa[i] != pb[i])
                return pa[i] < pb[i] ? -1 : 1;
        }
        return 0;
    }

    /// <summary>
    /// strchr: the first ch in s, the terminating NUL included.
    /// </summary>
    internal static sbyte* ekp(sbyte* s, int ch)
    {
        for (; ; ++s)
        {
            if (*s == (sbyte)ch)
                return s;
            if (*s == 0)
                return null;
        }
    }

    /// <summary>
    /// memchr: the first c in the n bytes at p.
    /// </summary>
    internal static void* ekq(void* p, int c, uint n)
    {
        byte* b = (byte*)p;
        for (uint i = 0; i < n; ++i)
        {
            if (b[i] == (byte)c)
                return b + i;
        }
        return null;
    }

    /// <summary>
    /// strstr: the first sub in str; an empty sub matches at str.
    /// </summary>
    internal static sbyte* ekr(sbyte* str, sbyte* sub)
    {
        for (; ; ++str)
        {
            int i = 0;
            while (sub[i] != 0 && str[i] == sub[i])
                ++i;
            if (sub[i] == 0)
                return str;
            if (*str == 0)
                return null;
        }
    }

    // ------------------------------------------------------------------------
    // Locks and conditions

    /// <summary>
    /// Acquires the mutex, waiting while another holder has it; 0 once held.
    /// </summary>
    internal static int dzf(ACE_Thread_Mutex* m)
    {
        while (Interlocked.CompareExchange(ref m->locked_, 1, 0) != 0)
            Thread.Yield();
        return 0;
    }

    /// <summary>
    /// Releases the mutex.
    /// </summary>
    internal static int dzg(ACE_Thread_Mutex* m)
    {
        return Interlocked.Exchange(ref m->locked_, 0) == 1 ? 0 : -1;
    }

    /// <summary>
    /// Signals the condition: one waiter is released.
    /// </summary>
    internal static int dzp(ACE_Condition_Thread_Mutex* c)
    {
        if (c->signaled_ < c->waiters_)
            ++c->signaled_;
        return 0;
    }

    /// <summary>
    /// Broadcasts the condition: every waiter is released.
    /// </summary>
    internal static void dzq(ACE_Condition_Thread_Mutex* c)
    {
        c->signaled_ = c->waiters_;
    }

    /// <summary>
    /// Acquires the recursive mutex, waiting while another thread holds it.
    /// </summary>
    internal static int eeh(ACE_Recursive_Thread_Mutex* m)
    {
        while (eei(m) != 0)
            Thread.Yield();
        return 0;
    }

    /// <summary>
    /// Tries to acquire the recursive mutex: 0 when it is now held by this thread, else -1.
    /// </summary>
    internal static int eei(ACE_Recursive_Thread_Mutex* m)
    {
        int nThread = Thread.CurrentThread.ManagedThreadId;
        if (m->owner_ != nThread && Interlocked.CompareExchange(ref m->owner_, nThread, 0) != 0)
            return -1;
        ++m->nesting_;
        return 0;
    }

    /// <summary>
    /// Releases one level of the recursive mutex held by this thread.
    /// </summary>
    internal static int eej(ACE_Recursive_Thread_Mutex* m)
    {
        if (m->owner_ != Thread.CurrentThread.ManagedThreadId)
            return -1;
        if (--m->nesting_ == 0)
            m->owner_ = 0;
        return 0;
    }

    /// <summary>
    /// Removes the recursive mutex, whoever holds it.
    /// </summary>
    internal static int eeg(ACE_Recursive_Thread_Mutex* m)
    {
        m->owner_ = 0;
        m->nesting_ = 0;
        return 0;
    }

    // ------------------------------------------------------------------------
    // Object model: construct and destroy

    internal static void dxd(OMS.ej* p)
    {
        p->buf_ = null;
        p->len_ = 0;
    }

    internal static void dxe(OMS.ej* p, bool bFree)
    {
        if (bFree && p->buf_ != null)
            Marshal.FreeHGlobal((IntPtr)p->buf_);
        dxd(p);
    }

    internal static void edx(OMS.Value* p)
    {
        p->type_ = 0;
        p->data_ = 0;
    }

    internal static void edy(OMS.Value* p)
    {
        edx(p);
    }

    internal static void eae(OMS.es* p)
    {
        p->ptr_ = null;
    }

    internal static void edz(OMS.Iterator_foreach* p, int index, bool bDone)
    {
        p->index_ = index;
        p->done_ = (byte)(bDone ? 1 : 0);
    }

    internal static void dzz(OMS.OMS_ServerAddressInfo* p, bool bDestroy)
    {
        if (bDestroy)
        {
            p->address_ = 0;
            p->port_ = 0;
        }
    }

    // ------------------------------------------------------------------------
    // Communication library: nothing is ever opened here, so closing has nothing to do.

    internal static int s7db_close(void* handle, int a, int b)
    {
        return 0;
    }

    // ------------------------------------------------------------------------
    // Win32

    [DllImport("kernel32.dll")]
    internal static extern void* CreateMutexW(void* lpMutexAttributes, int bInitialOwner, char* lpName);

    [DllImport("kernel32.dll")]
    internal static extern uint GetLastError();

    [DllImport("user32.dll")]
    internal static extern int GetMessageW(tagMSG* lpMsg, HWND__* hWnd, uint wMsgFilterMin, uint wMsgFilterMax);

    [DllImport("user32.dll")]
    internal static extern int DispatchMessageW(tagMSG* lpMsg);
}
