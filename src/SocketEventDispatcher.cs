using System;
using System.Collections.Generic;

public class PackageData
{
	public object message;
}

public enum SocketStatus
{
	SOCKET_STATUS_CONNECT_SUCCESS = 1,
	SOCKET_STATUS_CONNECT_FAIL = 2,
}

/// <summary>
/// Packages are added on the socket thread and handed to the receiver on the thread that calls
/// IncomingData, which is the frame loop.
/// </summary>
public class SocketEventDispatcher
{
	private Action<object> _receiver;
	private Queue<PackageData> _packages = new Queue<PackageData>();

	public SocketEventDispatcher(Action<object> receiver)
	{
		_receiver = receiver;
	}

	public void AddPackageData(PackageData package)
	{
		lock (_packages)
		{
			_packages.Enqueue(package);
		}
	}

	public void IncomingData()
	{
		while (true)
		{
			PackageData package;
			lock (_packages)
			{
				if (_packages.Count == 0)
				{
					return;
				}
				package = _packages.Dequeue();
			}
			if (package.message != null)
			{
				_receiver(package.message);
			}
		}
	}
}
