using System;
using Balance;
using Thrift.Protocol;

/// <summary>
/// A balance object inside a Thrift struct. On the wire it is the object's uniqueId; with
/// TSerializer.compressed off the name and type name are written too, for readers without the
/// same balance. Reading resolves the id through the current balance and keeps the id and name
/// read, so a reference into another balance can still be compared.
/// </summary>
[Serializable]
public class BalanceRef : TAbstractBase, TBase {
    public BalanceObject obj;
    private int id;
    private string name;

    public int Id { get { return obj != null ? obj.Id : id; } }

    public string Name { get { return obj != null ? obj.name : name; } }

    /// <summary>
    /// Same uniqueId, or, when the ids differ (e.g. a reference written by another balance
    /// version), the same name.
    /// </summary>
    public bool IsEqualByIdOrName(BalanceRef other) {
        return other != null && (Id == other.Id || (Name != null && Name == other.Name));
    }

    public static implicit operator BalanceRef(BalanceObject obj) {
        return new BalanceRef { obj = obj };
    }

    public void Read(TProtocol iprot) {
        obj = null;
        id = 0;
        name = null;
        iprot.ReadStructBegin();
        while (true) {
            TField field = iprot.ReadFieldBegin();
            if (field.Type == TType.Stop) {
                break;
            }
            if (field.ID == 1 && field.Type == TType.I32) {
                id = iprot.ReadI32();
                obj = BalanceAccessor.Instance.GetBalanceObject(id);
            } else if (field.ID == 2 && field.Type == TType.String) {
                name = iprot.ReadString();
            } else {
                TProtocolUtil.Skip(iprot, field.Type);
            }
            iprot.ReadFieldEnd();
        }
        iprot.ReadStructEnd();
    }

    public void Write(TProtocol oprot) {
        oprot.WriteStructBegin(new TStruct("BalanceRef"));
        oprot.WriteFieldBegin(new TField("id", TType.I32, 1));
        oprot.WriteI32(Id);
        oprot.WriteFieldEnd();
        if (!Thrift.Unity.Transport.TSerializer.compressed && Name != null) {
            oprot.WriteFieldBegin(new TField("name", TType.String, 2));
            oprot.WriteString(Name);
            oprot.WriteFieldEnd();
            if (obj != null) {
                oprot.WriteFieldBegin(new TField("type", TType.String, 3));
                oprot.WriteString(obj.GetType().FullName);
                oprot.WriteFieldEnd();
            }
        }
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
    }

    public override bool Equals(object that) {
        var other = that as BalanceRef;
        return other != null && Equals(obj, other.obj) && Id == other.Id;
    }

    public override int GetHashCode() {
        return Id;
    }

    public override string ToString() {
        return string.Format("BalanceRef({0}:{1})", Id, Name);
    }
}
