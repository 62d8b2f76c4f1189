// Stand-in for the Zenject dependency-injection library: the container, its bindings and
// attributes, with only the calls that this project makes.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;

namespace Zenject
{
	[AttributeUsage(AttributeTargets.Field | AttributeTargets.Parameter)]
	public class InjectAttribute : Attribute
	{
		public object Id;
	}

	[AttributeUsage(AttributeTargets.Field)]
	public class InjectOptionalAttribute : Attribute
	{
	}

	public interface IInitializable
	{
		void Initialize();
	}

	public interface ITickable
	{
		void Tick();
	}

	public interface IFactory<T>
	{
		T Create();
	}

	public class LazyInject<T>
	{
		readonly DiContainer _container;
		readonly object _id;

		public LazyInject(DiContainer container, object id)
		{
			_container = container;
			_id = id;
		}

		public T Value => (T)_container.Resolve(typeof(T), _id, false);
	}

	public class DiContainer
	{
		readonly List<ConcreteIdBinder> _bindings = new List<ConcreteIdBinder>();
		readonly List<object> _queuedForInject = new List<object>();

		public ConcreteIdBinder Bind<T>() => Bind(typeof(T));

		public ConcreteIdBinder Bind(params Type[] contracts) => Add(contracts, contracts[0]);

		public ConcreteIdBinder BindInterfacesTo<T>() => Add(typeof(T).GetInterfaces(), typeof(T));

		public ConcreteIdBinder BindInterfacesAndSelfTo<T>() =>
				Add(typeof(T).GetInterfaces().Append(typeof(T)).ToArray(), typeof(T));

		ConcreteIdBinder Add(Type[] contracts, Type concrete)
		{
			var binder = new ConcreteIdBinder(this, contracts, concrete);
			_bindings.Add(binder);
			return binder;
		}

		internal void Remove(ConcreteIdBinder binder)
		{
			if (_bindings.Any(b => b != binder && b.contracts.Intersect(binder.contracts).Any()))
			{
				_bindings.Remove(binder);
			}
		}

		public T Resolve<T>() => (T)Resolve(typeof(T), null, false);

		public T TryResolve<T>() where T : class => (T)Resolve(typeof(T), null, true);

		public IList ResolveAll(Type contract)
		{
			var list = (IList)Activator.CreateInstance(typeof(List<>).MakeGenericType(contract));
			foreach (var binding in _bindings.Where(b => b.contracts.Contains(contract)).ToList())
			{
				list.Add(binding.GetInstance());
			}
			return list;
		}

		public object Resolve(Type contract, object id, bool optional)
		{
			var binding = _bindings.FirstOrDefault(b => b.contracts.Contains(contract) && Equals(b.id, id));
			if (binding != null)
			{
				return binding.GetInstance();
			}
			if (contract == typeof(DiContainer))
			{
				return this;
			}
			if (contract.IsGenericType && contract.GetGenericTypeDefinition() == typeof(List<>))
			{
				return ResolveAll(contract.GetGenericArguments()[0]);
			}
			if (contract.IsGenericType && contract.GetGenericTypeDefinition() == typeof(LazyInject<>))
			{
				return Activator.CreateInstance(contract, this, id);
			}
			return optional ? null : throw new InvalidOperationException($"Unable to resolve '{contract}'" + (id == null ? "" : $" with id '{id}'"));
		}

		public object Instantiate(Type concrete)
		{
			var constructor = concrete.GetConstructors().OrderByDescending(c => c.GetParameters().Length).First();
			var arguments = constructor.GetParameters()
					.Select(p => Resolve(p.ParameterType, p.GetCustomAttribute<InjectAttribute>()?.Id, false)).ToArray();
			var instance = constructor.Invoke(arguments);
			Inject(instance);
			return instance;
		}

		public void Inject(object injectable)
		{
			for (var type = injectable.GetType(); type != null; type = type.BaseType)
			{
				foreach (var field in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					var inject = field.GetCustomAttribute<InjectAttribute>();
					bool optional = field.IsDefined(typeof(InjectOptionalAttribute));
					if (inject != null || optional)
					{
						field.SetValue(injectable, Resolve(field.FieldType, inject?.Id, optional));
					}
				}
			}
		}

		public void QueueForInject(object injectable) => _queuedForInject.Add(injectable);

		/// <summary>
		/// Ends an install: queued objects get injected and NonLazy bindings are created.
		/// </summary>
		public void ResolveRoots()
		{
			_queuedForInject.ForEach(Inject);
			_queuedForInject.Clear();
			foreach (var binding in _bindings.Where(b => b.nonLazy).ToList())
			{
				binding.GetInstance();
			}
		}
	}

	public class ConcreteIdBinder
	{
		readonly DiContainer _container;
		Type _concrete;
		Func<DiContainer, object> _provider;
		bool _single;
		bool _created;
		object _instance;

		internal readonly Type[] contracts;
		internal object id;
		internal bool nonLazy;

		internal ConcreteIdBinder(DiContainer container, Type[] contracts, Type concrete)
		{
			_container = container;
			this.contracts = contracts;
			_concrete = concrete;
		}

		internal object GetInstance()
		{
			if (_single && _created)
			{
				return _instance;
			}
			var instance = _provider != null ? _provider(_container) : _container.Instantiate(_concrete);
			_created = true;
			return _instance = instance;
		}

		public ConcreteIdBinder To<TConcrete>()
		{
			_concrete = typeof(TConcrete);
			return this;
		}

		public ConcreteIdBinder WithId(object id)
		{
			this.id = id;
			return this;
		}

		public ConcreteIdBinder FromInstance(object instance) => From(_ => instance);

		public ConcreteIdBinder FromNew() => From(null);

		public ConcreteIdBinder FromScriptableObject(ScriptableObject scriptableObject) => From(_ => scriptableObject);

		public ConcreteIdBinder FromResolve()
		{
			var concrete = _concrete;
			return From(c => c.Resolve(concrete, null, false));
		}

		public ConcreteIdBinder FromResolveGetter<TObj, TResult>(Func<TObj, TResult> getter) =>
				From(c => getter(c.Resolve<TObj>()));

		public ConcreteIdBinder FromComponentInNewPrefab(UnityEngine.Object prefab) => From(c =>
		{
			var instance = UnityEngine.Object.Instantiate(prefab);
			c.Inject(instance);
			return instance;
		});

		ConcreteIdBinder From(Func<DiContainer, object> provider)
		{
			_provider = provider;
			return this;
		}

		public ConcreteIdBinder AsSingle()
		{
			_single = true;
			return this;
		}

		public ConcreteIdBinder NonLazy()
		{
			nonLazy = true;
			return this;
		}

		/// <summary>
		/// Drops this binding when another one already serves any of its contracts.
		/// </summary>
		public void IfNotBound() => _container.Remove(this);
	}
}
