/*
 * Tracks, for each connection site id of one shape, the connectors attached there and that site's
 * point and angle, which are computed lazily through the provider. A site entry is created on its
 * first lookup or connector registration, and it is dropped when its last connector is
 * unregistered. A move of the owner goes through CalculateAllowedOffset, which may clamp the
 * offset to what connectors with one connection allow. ForceMoveConnectors then shifts those
 * connectors, and container notifications clear the cached geometry and invalidate the connectors.
 */
#region Using Directives

using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;

using DevExpress.Office;
using DevExpress.Office.Drawing;
using DevExpress.Utils;
#endregion

namespace DevExpress.XtraSpreadsheet.Model {
#region ConnectionSitesController

internal class ConnectionSitesController : ICloneable<ConnectionSitesController>, ISupportsCopyFrom<ConnectionSitesController>, ISupportsInvalidate, ISupportsFloatingContainerNotifications {
	readonly IConnectionSiteProvider connectionSiteProvider;
	/// <summary>
	/// Keyed by connection site id; each entry holds that site's connectors and its cached
	/// geometry.
	/// </summary>
	readonly ConnectionSiteTable connectionSites;

	public ConnectionSitesController(IConnectionSiteProvider connectionSiteProvider) {
		Guard.ArgumentNotNull(connectionSiteProvider, "connectionSiteProvider");
		this.connectionSiteProvider = connectionSiteProvider;
		this.connectionSites = new ConnectionSiteTable();
	}
	public PointF GetConnectionSitePoint(int connectionSiteId) {
		ConnectionSiteValue value = GetConnectionSiteById(connectionSiteId);
		return value.Point;
	}
	public int GetConnectionSiteAngle(int connectionSiteId) {
		ConnectionSiteValue value = GetConnectionSiteById(connectionSiteId);
		return value.Angle;
	}
	/// <summary>
	/// Looking up an unknown id creates and stores an empty entry, so reading a point or angle adds
	/// a site to the table even when no connector is registered there.
	/// </summary>
	ConnectionSiteValue GetConnectionSiteById(int connectionSiteId) {
		ConnectionSiteValue value;
		if (!connectionSites.TryGetValue(connectionSiteId, out value)) {
			value = new ConnectionSiteValue(connectionSiteId, connectionSiteProvider);
			this.connectionSites.Add(connectionSiteId, value);
		}
		return value;
	}
	/// <summary>
	/// For each axis, keeps the offset of smallest magnitude among the requested value and each
	/// connector with one connection; connectors with two connections are skipped. For example,
	/// offsetY -10 with connectors allowing -4 and -7 yields -4.
	/// </summary>
	public MoveFloatingObjectResult GetAllowedOffset(float offsetY, float offsetX) {
		MoveFloatingObjectResult result = new MoveFloatingObjectResult();
		float realOffsetY = offsetY;
		float realOffsetX = offsetX;
		foreach (ConnectionSiteValue connectionSite in connectionSites.Values) {
			foreach (IConnector connector in connectionSite.Connectors) {
				if (connector.HasTwoConnections)
					continue;
				float anotherPointOffsetY = connector.GetAllowedOffsetY(offsetY);
				float anotherPointOffsetX = connector.GetAllowedOffsetX(offsetX);
				if (Math.Abs(anotherPointOffsetY) < Math.Abs(realOffsetY))
					realOffsetY = anotherPointOffsetY;
				if (Math.Abs(anotherPointOffsetX) < Math.Abs(realOffsetX))
					realOffsetX = anotherPointOffsetX;
			}
		}
		result.RealOffsetY = realOffsetY;
		result.RealOffsetX = realOffsetX;
		return result;
	}
	public void ForceMoveConnectors(float offsetY, float offsetX) {
		foreach (ConnectionSiteValue connectionSite in connectionSites.Values) {
			connectionSite.ForceMove(offsetY, offsetX);
		}
	}
	/// <summary>
	/// Walks a snapshot of the sites in reverse order, so the loop stays valid if these calls
	/// remove sites from the table.
	/// </summary>
	public void ForceDisconnect(int drawingId) {
		var values = connectionSites.Values.ToArray();
		for (int i = values.Length - 1; i >= 0; i--)
			values[i].ForceDisconnect(drawingId);
	}
	public void RegisterConnector(int connectionSiteId, IConnector connector) {
		ConnectionSiteValue value;
		if (!connectionSites.TryGetValue(connectionSiteId, out value)) {
			value = new ConnectionSiteValue(connectionSiteId, connectionSiteProvider);
			this.connectionSites.Add(connectionSiteId, value);
		}
		value.Connectors.Add(connector);
	}
	/// <summary>
	/// An emptied site is removed, so a later lookup re-creates it with no cached point or angle.
	/// </summary>
	public void UnregisterConnector(int connectionSiteId, IConnector connector) {
		ConnectionSiteValue value;
		if (!connectionSites.TryGetValue(connectionSiteId, out value))
			return;
		value.Connectors.Remove(connector);
		if (value.Connectors.Count == 0)
			connectionSites.Remove(connectionSiteId);
	}
	/// <summary>
	/// The request passes through unchanged only when both offsets are positive; for example, (5,
	/// -3) or (0, 2) go through GetAllowedOffset instead.
	/// </summary>
	public MoveFloatingObjectResult CalculateAllowedOffset(float offsetY, float offsetX) {
		MoveFloatingObjectResult result = new MoveFloatingObjectResult();
		if (offsetY > 0 && offsetX > 0) {
			result.RealOffsetY = offsetY;
			result.RealOffsetX = offsetX;
		}
		else {
			MoveFloatingObjectResult connectionResult = GetAllowedOffset(offsetY, offsetX);
			result.RealOffsetY = connectionResult.RealOffsetY;
			result.RealOffsetX = connectionResult.RealOffsetX;
		}
		return result;
	}
	public ConnectionSitesController Clone() {
		ConnectionSitesController result = new ConnectionSitesController(connectionSiteProvider);
		result.CopyFrom(this);
		return result;
	}
	public void CopyFrom(ConnectionSitesController value) {
	}
	/// <summary>
	/// Passes no actions, so every connector on every site is invalidated, not only those with two
	/// connections.
	/// </summary>
	public void Invalidate() {
		foreach (ConnectionSiteValue connectionSiteValue in connectionSites.Values) {
			connectionSiteValue.InvalidateConnectors(FloatingContainerNotificationActions.None);
		}
	}
	public void Notify(FloatingContainerNotificationActions actions) {
		foreach (ConnectionSiteValue connectionSiteValue in connectionSites.Values) {
			connectionSiteValue.InvalidateConnectors(actions);
		}
	}
}
#endregion

#region ConnectorList
internal class ConnectorList : List<IConnector>, ICloneable<ConnectorList>, ISupportsCopyFrom<ConnectorList> {
	public ConnectorList Clone() {
		ConnectorList result = new ConnectorList();
		result.CopyFrom(this);
		return result;
	}
	public void CopyFrom(ConnectorList value) {
		Guard.ArgumentNotNull(value, "ConnectorList");
		Clear();
		// Adds each connector's Clone() result rather than the instance held by the source list.
		value.ForEach(c => { Add(c.Clone()) ; });
	}
}
#endregion

#region ConnectionSiteValue
/// <summary>
/// Per-site entry: the connectors attached at one site id, plus a point and an angle cached from
/// the provider.
/// </summary>
internal class ConnectionSiteValue : ICloneable<ConnectionSiteValue>, ISupportsCopyFrom<ConnectionSiteValue> {
	#region Fields
	readonly int id;
	readonly IConnectionSiteProvider connectionSiteProvider;
	PointF? point;
	int? angle;
	readonly ConnectorList connectors;
	#endregion

	public ConnectorList Connectors { get { return this.connectors; } }

	public ConnectionSiteValue(int id, IConnectionSiteProvider connectionSiteProvider) {
		this.id = id;
		this.connectionSiteProvider = connectionSiteProvider;
		this.connectors = new ConnectorList();
	}

	/// <summary>
	/// Computed by the provider on first read and cached until InvalidateConnectors clears it.
	/// </summary>
	public PointF Point
	{
		get
		{
			if (!point.HasValue)
				point = connectionSiteProvider.CalculateConnectionSite(id);
			return point.Value;
		}
	}
	public int Angle
	{
		get
		{
			if (!angle.HasValue)
				angle = connectionSiteProvider.CalculateConnectionSiteAngle(id);
			return angle.Value;
		}
	}
	/// <summary>
	/// Always drops the cached geometry. On a Move action, connectors with one connection are not
	/// invalidated, which matches ForceMove shifting only those; for any other actions every
	/// connector is invalidated.
	/// </summary>
	public void InvalidateConnectors(FloatingContainerNotificationActions actions) {
		this.point = null;
		this.angle = null;
		bool isMoveAction = (actions & FloatingContainerNotificationActions.Move) == FloatingContainerNotificationActions.Move;
		foreach (IConnector connector in this.Connectors) {
			if (connector.HasTwoConnections || !isMoveAction)
				connector.Invalidate();
		}
	}
	public void ForceMove(float offsetY, float offsetX) {
		foreach (IConnector connector in this.Connectors) {
			if (connector.HasTwoConnections)
				continue;
			connector.ForceMove(offsetY, offsetX);
		}
	}
	public void ForceDisconnect(int drawingId) {
		// The reverse index loop keeps the walk valid if a call removes its connector from the
		// list.
		for (int i = Connectors.Count - 1; i >= 0; i--) {
			IConnector connector = Connectors[i];
				connector.ForceDisconnect(drawingId);
		}
	}
	public ConnectionSiteValue Clone() {
		ConnectionSiteValue result = new ConnectionSiteValue(id, connectionSiteProvider);
		result.CopyFrom(this);
		return result;
	}
	/// <summary>
	/// Copies the cached values as they are, possibly still unset, and refills the list with clones
	/// of the source connectors.
	/// </summary>
	public void CopyFrom(ConnectionSiteValue value) {
		Guard.ArgumentNotNull(value, "ConnectionSiteValue");
		this.point = value.point;
		this.angle = value.angle;
		this.connectors.CopyFrom(value.connectors);
	}
}
#endregion
}
